/* Stands in for the Cesium plugin's native library (libCesiumForUnityNative): it keeps the table
   of managed callbacks that ReinteropInitializer hands over, and gives its entries back to the
   host that plays the native side. */
#include <stdlib.h>
#include <string.h>

static void** table;
static int tableCount;

void initializeReinterop(void** functionPointers, int count)
{
    void** copy = malloc(count * sizeof(void*));
    memcpy(copy, functionPointers, count * sizeof(void*));
    table = copy;
    tableCount = count;
}

void* reinteropFunctionPointer(int i)
{
    return i >= 0 && i < tableCount ? table[i] : NULL;
}

int reinteropFunctionCount(void)
{
    return tableCount;
}

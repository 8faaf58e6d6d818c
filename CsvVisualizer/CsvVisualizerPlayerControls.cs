/*
 * Polls the current Input System keyboard every frame and turns fresh key presses into calls on
 * the replay player: play or pause, reset, jump to the suggested start, seeking, and stepping
 * through reception warnings. Nothing happens while the player is unassigned or no keyboard is
 * present.
 */
using UnityEngine;
using UnityEngine.InputSystem;

/// <summary>
/// Keyboard shortcuts for the replay player through the Input System; each key acts once per press.
/// </summary>
[DisallowMultipleComponent]
public class CsvVisualizerPlayerControls : MonoBehaviour
{
    public CsvVisualizerReplayPlayer player;

    private const float SeekStepS = 5f;

    private void Update()
    {
        Keyboard keyboard = Keyboard.current;
        if (player == null || keyboard == null)
        {
            return;
        }

        if (keyboard.spaceKey.wasPressedThisFrame)
        {
            player.TogglePlayback();
        }

        if (keyboard.homeKey.wasPressedThisFrame)
        {
            player.ResetPlayback();
        }

        if (keyboard.endKey.wasPressedThisFrame)
        {
            player.JumpToSuggestedStart();
        }

        if (keyboard.leftArrowKey.wasPressedThisFrame)
        {
            // Seeks relative to the current time, so at 12.0 s Left asks for 7.0 s and Right for
            // 17.0 s. Each key is checked on its own, so if both go down in one frame, both seeks
            // apply in this order.
            player.SetPlaybackTime(player.CurrentTimeS - SeekStepS);
        }

        if (keyboard.rightArrowKey.wasPressedThisFrame)
        {
            player.SetPlaybackTime(player.CurrentTimeS + SeekStepS);
        }

        if (keyboard.pageUpKey.wasPressedThisFrame)
        {
            player.SelectPreviousReceptionEvent();
        }

        if (keyboard.pageDownKey.wasPressedThisFrame)
        {
            player.SelectNextReceptionEvent();
        }

        if (keyboard.escapeKey.wasPressedThisFrame)
        {
            player.DismissCurrentReceptionWarning();
        }
    }
}

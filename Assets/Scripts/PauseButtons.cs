/*
 * Serializable enum of three pause-screen buttons: Pause, Restart, Main_Menu.
 */
using System;

[Serializable]
public enum PauseButtons
{
    Pause,
    Restart,
    Main_Menu,
}

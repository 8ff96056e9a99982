/*
 * Serializable enum of two game-over buttons: Restart and MainMenu.
 */
using System;

[Serializable]
public enum GameOverButtons
{
    Restart,
    MainMenu,
}

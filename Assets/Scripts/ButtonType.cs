/*
 * Serializable enum with two button kinds, Vibrate and Graphic.
 */
using System;

[Serializable]
public enum ButtonType
{
    Vibrate,
    Graphic,
}

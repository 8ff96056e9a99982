/*
 * Serializable enum with two follow choices: Return and Follow.
 */
using System;

[Serializable]
public enum FollowOptions
{
    Return,
    Follow,
}

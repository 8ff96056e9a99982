/*
 * Serializable enum of three song entries, Song1 through Song3.
 */
using System;

[Serializable]
public enum Songs
{
    Song1,
    Song2,
    Song3,
}

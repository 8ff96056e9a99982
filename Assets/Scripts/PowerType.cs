/*
 * Serializable enum of three power targets: ObjectActive, ObjectDeactive and Other.
 */
using System;

[Serializable]
public enum PowerType
{
    ObjectActive,
    ObjectDeactive,
    Other,
}

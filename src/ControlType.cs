/*
 * Names the four input schemes a player can pick to control play.
 */
using System;
using UnityEngine;

[Serializable]
public enum ControlType
{
    mouseCtrl,
    touchCtrl,
    keyboardCtrl,
    virtualJoystickCtrl
}

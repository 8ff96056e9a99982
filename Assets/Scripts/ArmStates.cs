/// <summary>
/// Serializable enum of three arm states: Idle, Pickup and SetDown.
/// </summary>
[System.Serializable]
public enum ArmStates
{
  Idle,
  Pickup,
  SetDown,
}

/// <summary>
/// What a tool's impact is based on, chosen in the inspector.
/// </summary>
public enum ImpactBaseOn {
}

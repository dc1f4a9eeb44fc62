/// <summary>
/// Selects whether Move and Thrust vectors are read in world or local space.
/// </summary>
public enum WorldSpaceType {
    World,
    Local
}

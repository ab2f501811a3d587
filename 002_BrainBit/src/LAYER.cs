/// <summary>
/// Unity layer of the map's models; it is the ground layer 13 that the code's raw raycasts hit.
/// </summary>
public enum LAYER
{
    MAPMODEL = 13,
}

using UnityEngine;

/// <summary>
/// 测试AI逻辑.
/// </summary>
public class AniBossPlane01 : AniPlaneBase
{ 
  
}

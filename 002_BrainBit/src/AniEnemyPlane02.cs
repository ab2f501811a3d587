using UnityEngine;
/// <summary>
/// 测试敌方飞机ai.
/// </summary>
public class AniEnemyPlane02 : AniPlaneBase
{
	
}

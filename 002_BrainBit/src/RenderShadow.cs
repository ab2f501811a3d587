/// <summary>
/// Draws after the camera that RenderShadowBehaviour sits on has rendered. Nothing sets one up in
/// the game, and the stand-in draws nothing.
/// </summary>
public class RenderShadow
{
    public void OnPostRender()
    {
    }
}

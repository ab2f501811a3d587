/// <summary>
/// Empty abstract base whose protected constructor is callable only from derived classes.
/// </summary>
public abstract class AbstractStruct
{
    protected AbstractStruct()
    {
    }
}

/// <summary>
/// Contract with one parameterless Activate method that implementing types must define.
/// </summary>
public interface PauseNetwork
{
    void Activate();
}

/// <summary>
/// Contract for a playable effect piece with alive and loop flags, started by Play and halted by
/// Stop.
/// </summary>
public interface IFxComponent
{
    bool Alive { get; }

    bool Loop { get; set; }

    void Play();
    void Stop();
}

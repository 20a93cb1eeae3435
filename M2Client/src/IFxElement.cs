/// <summary>
/// Effect piece contract: Init receives an Fx, Play takes a target Transform, and Stop takes an
/// immediately flag.
/// </summary>
public interface IFxElement
{
    bool Alive { get; }

    bool Loop { get; set; }

    void Init(Fx fx);
    void Play(UnityEngine.Transform targetTm);
    void Stop(bool immediately);
}

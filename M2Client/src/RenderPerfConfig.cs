/// <summary>
/// Settings of ProfileUtil.CheckRenderPerformance: a simple and a heavy shader each draw
/// DrawQuadCount full-target quads Iteration times into a Width x Height target; the time taken
/// maps linearly from FastestTimeMs (MaxScore) to SlowestTimeMs (MinScore). The score bands of
/// OptionData (7000 and up high, 4000 and up mid) read MaxScore 10000.
/// </summary>
public class RenderPerfConfig
{
	public int Width = 256;
	public int Height = 256;

	public string SimpleShaderName = "Unlit/Texture";
	public string[] SimpleShaderKeywords = new string[0];
	public int SimpleShaderIteration = 10;

	public string ComplexShaderName = "Standard";
	public string[] ComplexShaderKeywords = new string[0];
	public int ComplexShaderIteration = 10;

	public int DrawQuadCount = 10;

	public double FastestTimeMs = 5.0;
	public double SlowestTimeMs = 100.0;

	public int MinScore = 0;
	public int MaxScore = 10000;

	public static readonly RenderPerfConfig Default = new RenderPerfConfig();
}

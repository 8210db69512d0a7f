/// <summary>
/// Something loaded over several frames; GameManager waits on a list of them and sums their progress.
/// </summary>
public interface IAsyncLoader
{
	bool IsLoaded { get; }
	float LoadProgress { get; }
	float PastProgress { get; set; }
}

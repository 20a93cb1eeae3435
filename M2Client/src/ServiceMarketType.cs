/// <summary>
/// Store the client is built for.
/// </summary>
public enum ServiceMarketType {
    GOOGLE = 0,
}

/// <summary>
/// Callback type taking one bool that reports success or failure.
/// </summary>
public delegate void NLoginDelegate(bool success);

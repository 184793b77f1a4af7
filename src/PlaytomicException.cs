using System;

[Serializable]
public class PlaytomicException : ServerException {
    /// <summary>
    /// Message defaults to empty and inner to null; both are passed to ServerException.
    /// </summary>
    public PlaytomicException(string message = "", Exception inner = null) : base(message, inner) { }
}

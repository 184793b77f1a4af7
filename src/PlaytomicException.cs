using System;

[Serializable]
public class PlaytomicException : ApiException {
    /// <summary>
    /// Message defaults to empty and inner to null; both are passed to ApiException.
    /// </summary>
    public PlaytomicException(string message = "", Exception inner = null) : base(message, inner) { }
}

/// <summary>
/// Tracks progress, completion, success, result and optional error of one document operation.
/// </summary>
public class JCloudDocumentOperation{
    public float progress = 0f;
    public bool success = false;
    public object result = null;
    public bool finished = false;

    public JCloudDocumentError? error;
}

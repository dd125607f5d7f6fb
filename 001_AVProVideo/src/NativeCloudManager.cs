/*
 * Wraps ICloudPlugin key-value and document requests. Each request stores the caller's callback in
 * OnCloudResponse and passes this object's name plus "CloudResponse", so the reply can be routed
 * back to CloudResponse. CloudResponse then hands the reply string to the stored callback. Only
 * one callback is held at a time.
 */
using UnityEngine;

public class NativeCloudManager : MonoBehaviour 
{
    public delegate void InternCloudResponse(string id);
    public event InternCloudResponse OnCloudResponse;

    public void ConnectToCloud()
    {
        ICloudPlugin.Connect();
    }

    public void UploadKV(string key, string value, InternCloudResponse fct)
    {
        // This is plain assignment rather than +=, so a reply is delivered only to the callback of
        // the most recent request.
        OnCloudResponse = fct;
        ICloudPlugin.SetValue(key, value, gameObject.name, "CloudResponse");
    }

    public void GetKV(string key, InternCloudResponse fct)
    {
        OnCloudResponse = fct;
        ICloudPlugin.GetValue(key, gameObject.name, "CloudResponse");
    }

    public void UploadSimpleDoc(string path, string filename, InternCloudResponse fct)
    {
        OnCloudResponse = fct;
        ICloudPlugin.UploadDocument(path, filename, gameObject.name, "CloudResponse");
    }

    public void GetSimpleDoc(string filename, string target, InternCloudResponse fct)
    {
        OnCloudResponse = fct;
        ICloudPlugin.DownloadDocument(filename, target, gameObject.name, "CloudResponse");
    }

    public void CloudResponse(string data)
    {
        Debug.Log("ReceiveCloudData: " + data);
        // A request method must have stored a callback before the reply arrives.
        OnCloudResponse(data);
    }
}

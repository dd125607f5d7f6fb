using UnityEngine;

public class NativeCloudManager : MonoBehaviour 
{
    public delegate void InternCloudResponse(string id);
    public event InternCloudResponse OnCloudResponse;

    public void ConnectToCloud()
    {
    }

    public void UploadKV(string key, string value, InternCloudResponse fct)
    {
    }

    public void GetKV(string key, InternCloudResponse fct)
    {
    }

    public void UploadSimpleDoc(string path, string filename, InternCloudResponse fct)
    {
    }

    public void GetSimpleDoc(string filename, string target, InternCloudResponse fct)
    {
    }

    public void CloudResponse(string data)
    {
    }
}

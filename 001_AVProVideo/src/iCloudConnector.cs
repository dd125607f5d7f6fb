/*
 * Drives the iOS cloud manager. Connect starts the cloud link and sets a source file under
 * streaming assets and a target under persistent data. Upload and Download send a document named
 * from the input field. The download reply is treated as a local file path and loaded into the
 * Image as a sprite. Connect has to run first so that cloudManager exists and the paths are set.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class iCloudConnector : MonoBehaviour 
{
    public Image image;
    public Texture2D picture;
    public string textFile;
    public string picFile;
    public InputField field;
    public Text text;

    public string thePath;
    public string thePath2;

    /// <summary>
    /// Requires NativeFunctionsManager.iOS to hold a NativeFunctionsiOS. The result stays null
    /// until ConnectToCloud has run.
    /// </summary>
    public NativeCloudManager cloudManager { get { return (NativeFunctionsManager.iOS as NativeFunctionsiOS).cloudManager; } }

    public void Connect()
    {
        (NativeFunctionsManager.iOS as NativeFunctionsiOS).ConnectToCloud();
        // The upload reads from this path, and the download writes to thePath2.
        thePath = Application.streamingAssetsPath + "/2048_Logo.jpg";
        thePath2 = Application.persistentDataPath + "/2048_Logo2.jpg";
    }

    public void Check()
    {

    }

    public void Upload()
    {
        if(cloudManager == null)
        {
            Debug.Log("NoCloudManager");
            return;
        }

        // A blank field sends "logo.jpg", and "photo" sends "photo.jpg". Download uses the same
        // naming, so entering the same text fetches the uploaded file.
        if(field.text.Trim() == string.Empty)
        {
            cloudManager.UploadSimpleDoc(thePath, "logo.jpg", new NativeCloudManager.InternCloudResponse(UpResponse));
        }
        else
        {
            cloudManager.UploadSimpleDoc(thePath, field.text + ".jpg", new NativeCloudManager.InternCloudResponse(UpResponse));
        }
        
    }

    public void Download()
    {
        if(cloudManager == null)
        {
            Debug.Log("NoCloudManager");
            return;
        }

        if(field.text.Trim() == string.Empty)
        {
            cloudManager.GetSimpleDoc("logo.jpg", thePath2, new NativeCloudManager.InternCloudResponse(DownResponse));
        }
        else
        {
            cloudManager.GetSimpleDoc(field.text + ".jpg", thePath2, new NativeCloudManager.InternCloudResponse(DownResponse));
        }
        
    }

    public void UpResponse(string data)
    {
        text.text = "Up: " + data;
    }

    /// <summary>
    /// The reply is shown and also used as the path of the downloaded file.
    /// </summary>
    public void DownResponse(string data)
    {
        text.text = data;
        StartCoroutine(LoadImage(data));
    }

    public IEnumerator LoadImage(string path)
    {
        Debug.Log("file://" + path);
        WWW www = new WWW("file://" + path);
        yield return www;
        // On error the request is released and no sprite is set.
        if(!string.IsNullOrEmpty(www.error))
        {
            www.Dispose();
            yield break;
        }
        Texture tex = www.texture;
        www.Dispose();
        // The rect covers the whole texture, and Vector2.zero places the pivot at the bottom-left
        // corner.
        Sprite spr = Sprite.Create(tex as Texture2D, new Rect(0, 0, tex.width, tex.height), Vector2.zero);

        image.sprite = spr;
    }
}

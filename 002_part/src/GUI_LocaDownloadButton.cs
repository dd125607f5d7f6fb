using System;
using System.IO;
using UnityEngine;

using UnityScript.Lang;
using U3DXT.iOS.Native.StoreKit;

[System.Serializable]
public class GUI_LocaDownloadButton : MonoBehaviour
{
	public bool speech = false;
	public bool over=false;
	public bool touchBeganHere = false;

	public float time=2;
	public float timer;

	public Plane_Button_Feedback highlighting;

	public int currentLanguage;

	public string url;
	public string pathShort;
	public LocaManagerEdit.Language language;

	public GUI_LocaTestButton locaButton;

	public string str2;
	public float downloadProgress;
	public bool downloadActive;

	public GameObject requester;
	public GameObject plane;
	public GUIText textPanel;
	public GameObject errorRequester;

	public string[] productIDs;
	public string productID_base;
	public string productID;
 
	public bool initializeComplete = false;
	public bool initializationComplete = false;
	
	public SKDownload[] activeDownload;

	public virtual void Start()
	{
		str2 = Application.persistentDataPath+"/";
		
		if (gameObject.GetComponent(typeof(Plane_Button_Feedback)))
			highlighting = (Plane_Button_Feedback)gameObject.GetComponent(typeof(Plane_Button_Feedback));
	}

	public virtual void Update()
	{
		if (!downloadActive || activeDownload == null)
			return;
		SKDownload _download = activeDownload[0];
		downloadProgress = _download.progress;
		textPanel.text = (int)(downloadProgress * 100) + "%";
		if (_download.downloadState == SKDownloadState.Finished)
		{
			// Paket aus dem Download-Ordner nach persistentDataPath/loca_<Kürzel>.unity3d
			MoveFile(_download.contentURL + "/Contents", str2);
			activeDownload = null;
			if (File.Exists(str2+"loca_"+LocalizationManager.locaManager.GetPathOfLanguage(language)+".unity3d"))
				DownloadComplete();
			else
			{
				downloadActive = false;
				plane.SetActive(false);
				errorRequester.SetActive(true);
				Data.blockMenuInput = false;
			}
		}
		else if (_download.downloadState == SKDownloadState.Failed || _download.downloadState == SKDownloadState.Cancelled)
		{
			print("Download fehlgeschlagen: " + _download.error);
			activeDownload = null;
			downloadActive = false;
			textPanel.gameObject.SetActive(false);
			plane.SetActive(false);
			errorRequester.SetActive(true);
			Data.blockMenuInput = false;
		}
	}

	public virtual void Init()
	{
		print("Init");
		string[] _productIDs = new string[1];
		_productIDs[0] = productIDs[0];
	}

	public virtual void StartDownload()
	{
		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			if(initializeComplete)
			{
				activeDownload = null;
				requester.SetActive(false);
				Data.blockMenuInput = true;
				plane.SetActive(true);
				
				PlayerPrefs.SetInt("ActiveDownload", (int)language);
				PlayerPrefs.Save();
				
				// Sprachpaket kaufen und laden (gehosteter Inhalt des Produkts); Update wartet auf das Ende
				productID = productID_base + LocalizationManager.locaManager.GetPathOfLanguage(language);
				activeDownload = new SKDownload[] { new SKDownload(productID) };
				SKPaymentQueue.DefaultQueue().StartDownloads(activeDownload);
				StartDownload2();
			}
			else
			{
				requester.SetActive(false);
				errorRequester.SetActive(true);
				plane.SetActive(true);
				Data.blockMenuInput = true;
			}
		}
		else
		{
			if(LocalizationManager.locaManager.GetViaBundleOfLanguage(language) && File.Exists(str2+"loca_"+LocalizationManager.locaManager.GetPathOfLanguage(language)+".unity3d"))
			{
				DownloadComplete();
			}
			else
			{
				plane.SetActive(false);
				requester.SetActive(false);
				Data.blockMenuInput = false;
			}
		}
	}

	public virtual void MoveFile(string filePath, string basePath)
	{
		try
		{
			if (Directory.Exists(filePath))
			{
				var _fileList = Directory.GetFiles(filePath);
				int i = 0;
				while(i < _fileList.Length)
				{
					string thisFile = _fileList[i];
					MoveFile(thisFile, basePath);
					i++;
				}
			}
			else
			{
				FileInfo file = new FileInfo(filePath);
				string _path = filePath;
				
				_path = Application.persistentDataPath;
				
				// To move a file or folder to a new location:
				if (!Directory.Exists(_path))
				{
					Directory.CreateDirectory(_path);
				}

				// Delete file if same file exist 
				if (File.Exists(_path+"/loca_"+LocalizationManager.locaManager.GetPathOfLanguage(language)+".unity3d"))
					File.Delete(_path+"/loca_"+LocalizationManager.locaManager.GetPathOfLanguage(language)+".unity3d");
				
				File.Move(filePath, _path+"/loca_"+LocalizationManager.locaManager.GetPathOfLanguage(language)+".unity3d");
			}
		}
		catch (Exception e)
		{
			textPanel.text = "Exception: "+e;
		}
	}

	public virtual string MakeRelativePath(string fromPath, string toPath)
	{
		Uri fromUri = new Uri(fromPath);
		Uri toUri = new Uri(toPath);

		Uri relativeUri = fromUri.MakeRelativeUri(toUri);
		String relativePath = Uri.UnescapeDataString(relativeUri.ToString());

		return relativePath.Replace('/', Path.DirectorySeparatorChar);
	}

	public virtual void OnMouseUp()
	{
		if(!Data.blockMenuInput)
		{
			if (highlighting)
			{
				highlighting.Click();
				if (highlighting.clickSound)
					Data.MGS.interpreter.PlaySound(highlighting.clickSound);
			}
			if (!initializeComplete)
			{
				Init();
				initializeComplete = true;
			}
			StartRequester();
		}
	}

	public virtual void StartRequester()
	{
		errorRequester.SetActive(false);
		plane.SetActive(true);
		requester.SetActive(true);
		Data.blockMenuInput = true;
	}

	public virtual void StartDownload2()
	{
		requester.SetActive(false);
		textPanel.gameObject.SetActive(true);
		downloadActive = true;
		downloadProgress = 0;
	}

	public virtual void DownloadComplete()
	{
		Data.blockMenuInput = false;
		textPanel.gameObject.SetActive(false);
		plane.SetActive(false);
		downloadActive = false;
		downloadProgress = 0;
		
		LocalizationManager.locaManager.SetLanguageReady(language);
		locaButton.SetCurrentLanguage();
		
		LocalizationManager.chosenNotReadyLanguage = false;
		
		gameObject.SetActive(false);
		
		Data.SaveGameProperties();
	}

	public virtual void OnApplicationQuit()
	{
		print("I QUIT!");
		SKPaymentQueue.DefaultQueue().CancelDownloads(activeDownload);
		activeDownload = null;
	}
}

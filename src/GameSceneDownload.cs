using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
public class GameSceneDownload : MonoBehaviour
{
	private static GameSceneDownload instance = null;
	private static bool DownloadFromServer = true;
	
	private static Dictionary<string, WWW> wwwCEs = new Dictionary<string, WWW>();
	private static AssetBundle	assetbundleScene = null;
	private static string scenesName = "scenes.unity3d";
	private static int SceneVersion = 1;
	public static bool LoadSceneFinish = false;
	void Awake()
	{
		// The first instance to wake stays the one GetInstance returns; later ones do not replace
		// it.
		if(instance == null)
		{
			instance = this;
		}
	}
	// Use this for initialization
	void Start () 
	{
		if(NeedDownloadScene(GameScenes.Mine))
		{
			LoadScene();
		}
	}
	public static GameSceneDownload GetInstance()
	{
		return instance;
	}

	public void LoadScene()
	{
		// The coroutine is started by name, so it must keep the name LoadSceneAsy, and
		// CancelDownloading's StopAllCoroutines can stop it.
		StartCoroutine("LoadSceneAsy");
	}
	IEnumerator LoadSceneAsy()
	{
		
		LoadSceneFinish = false;
		if(DownloadFromServer == true)
		{
			if (!wwwCEs.ContainsKey(scenesName)) 
			{	
				// LoadFromCacheOrDownload looks up the cache by URL and version, so with
				// SceneVersion 1 a bundle already cached as version 1 is not downloaded again.
				wwwCEs.Add(scenesName, WWW.LoadFromCacheOrDownload(AssetbundleSceneURL+scenesName, SceneVersion));
			}
			
			yield return wwwCEs[scenesName];
			// On error the request is disposed and removed, so the next LoadScene starts a fresh
			// one; LoadSceneFinish stays false because the coroutine exits here.
			if(wwwCEs[scenesName].error != null)
			{
				Debug.LogWarning(wwwCEs[scenesName].error);
				wwwCEs[scenesName].Dispose();
				wwwCEs.Remove(scenesName);
				yield break;
			}
			else
			{
				assetbundleScene = wwwCEs[scenesName].assetBundle;
				
			
				// Saving the version makes NeedDownloadScene's version comparison match on later
				// runs, so the cache is not wiped.
				GameDataSave.SaveAssetBundleSceneVersion(SceneVersion);
				
			}
			
		}
		else if(assetbundleScene == null)
		{
			if (!wwwCEs.ContainsKey(scenesName)) 
			{
				wwwCEs.Add(scenesName, new WWW(AssetbundleSceneURL+scenesName));
			}
			
			while(!wwwCEs[scenesName].isDone)
			{
				yield return null;
			}
			assetbundleScene = wwwCEs[scenesName].assetBundle;
			
		}
		
		LoadSceneFinish = true;
	}
	
	/// <summary>
	/// Returns 0 when no request exists or the request failed, otherwise the WWW progress from 0 to
	/// 1.
	/// </summary>
	public static float GetDownloadingProgress()
	{
		if (wwwCEs.ContainsKey(scenesName) && wwwCEs[scenesName].error == null)
	        return wwwCEs[scenesName].progress;
	    return 0;
	}
	
	public static bool GetDownloadingFinished()
	{
		if (wwwCEs.ContainsKey(scenesName) && wwwCEs[scenesName].error == null)
	        return wwwCEs[scenesName].isDone;
		return false;
	}
	
	public void CancelDownloading()
	{
		if (wwwCEs.ContainsKey(scenesName))
		{
	        wwwCEs[scenesName].Dispose();
			wwwCEs.Remove(scenesName);
			StopAllCoroutines();
		}
			
	}
	
	/// <summary>
	/// Only Mine, Forest and ForMinYUI ever need the bundle. If the saved version differs from
	/// SceneVersion, the whole Unity cache is cleared and a download is required. Otherwise a
	/// download is needed only when no finished request is held and the URL and version are not
	/// cached.
	/// </summary>
	public static bool NeedDownloadScene(GameScenes scene)
	{
		if(scene != GameScenes.Mine 
		&& scene != GameScenes.Forest
		&& scene != GameScenes.ForMinYUI
		)
		{
			return false;
		}
		
		
		string temp = AssetbundleSceneURL+scenesName;
		Debug.Log("down load " + temp+","+SceneVersion+","+GameDataSave.AssetBundleSceneVersion);
		if(SceneVersion != GameDataSave.AssetBundleSceneVersion)
		{
			Debug.Log("down load 1");
			Caching.CleanCache();
			return true;
		}
		
		bool tempB = false;
		if(wwwCEs.ContainsKey(scenesName) && wwwCEs[scenesName].isDone == true)
		{
			Debug.Log("down load 2");
			tempB = true;
		}
		//共享内存里有所需的东西全部都有，不管是从disk 里 load，还是从缓存里load
		bool needDo = (!tempB && !Caching.IsVersionCached(temp, SceneVersion));
		Debug.Log("down load 2x "+needDo);
		return needDo;
	}
	

	public static bool FileExist(string fileFullName)
	{
		return File.Exists(fileFullName);
	}


	/// <summary>
	/// The read-only flag is removed first because File.Delete throws on read-only files; a missing
	/// file is silently ignored.
	/// </summary>
	public static void DeleteFile(string fileFullName)
	{
		if (FileExist(fileFullName))
		{
			FileAttributes attribs = File.GetAttributes(fileFullName);
			
			if ((attribs & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
			{           
				attribs = attribs & ~FileAttributes.ReadOnly;       // 去除文件的只读属性
				
				File.SetAttributes(fileFullName, attribs);          // 设置新的文件属性
			}
			File.Delete(fileFullName);     
		}
	}
	
	
	public static string AssetbundleSceneURL
	{
		get
		{
			// On Android the bundle is read from inside the application package through a jar:file
			// path; other platforms use the server base address or a local ServerDownload folder,
			// depending on DownloadFromServer.
			if(Application.platform == RuntimePlatform.Android)
			{
				Debug.Log("down load from android");
				return "jar:file://"+Application.dataPath+"!/assets/assetbundles/ServerDownload/";
			}
			else
			{
				if(DownloadFromServer == true)
				{
					return "http://assets.cdn.example/cowboyandroid/001/";
				}
				else 
				{
					return "file://"+Application.dataPath+"/ServerDownload/";
				}
			}
		}
	}
}

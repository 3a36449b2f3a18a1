/*
 * Scene singleton; its transform is the fallback player pose that SceneInOutPosCtrl uses.
 */
using UnityEngine;

// 人物初始摆放位置
public class ModelInitPos : MonoBehaviour
{
	private static ModelInitPos instance;

	public static ModelInitPos GetInstance()
	{
		return instance;
	}

	void Awake()
	{
		instance = this;
	}

	void OnDestroy()
	{
		instance = null;
	}
}

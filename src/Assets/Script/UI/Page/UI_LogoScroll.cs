/*
 * Scrolls the logo's UV x by speed per real second, wrapped to [0,1); speed 0.2 loops every 5 s.
 * ResetScrolling restarts it.
 */
using UnityEngine;

// 主菜单标志的滚动光效（不受 timeScale 影响）
public class UI_LogoScroll : MonoBehaviour {

	public UITexture textureLogo;
	public float speed = 0.2f;

	private float lastTime;

	public void ResetScrolling (){
		textureLogo.uvRect = new Rect (0f, 0f, 1f, 1f);
		lastTime = Time.realtimeSinceStartup;
	}

	void Update (){
		float now = Time.realtimeSinceStartup;
		Rect rect = textureLogo.uvRect;
		rect.x = Mathf.Repeat (rect.x + speed * (now - lastTime), 1f);
		textureLogo.uvRect = rect;
		lastTime = now;
	}
}

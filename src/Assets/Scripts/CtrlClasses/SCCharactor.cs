/*
 * Stores the character's config and picks a shader by the light probe setting: Mobile/Diffuse when
 * AI uses light probes, Unlit/Texture otherwise.
 */
using UnityEngine;

// 人物的身体参数 (腿高) 与材质设置
public class SCCharactor : MonoBehaviour
{
	public CharactorConfigData config;
	public Shader shader;

	public void InitConfig(CharactorConfigData _config)
	{
		config = _config;
	}

	public void InitShaderConfig()
	{
		shader = Shader.Find(GameSystemSetting.ShouldAIUseLightProbe() ? "Mobile/Diffuse" : "Unlit/Texture");
	}
}

using System.Collections.Generic;

// GameCtrl.m_pResManger: 按模型类型预先加载资源
public class ResManager
{
    public List<ModelBonesType> loadedTypes = new List<ModelBonesType>();

    public void LoadResourceByType(ModelBonesType modelType, AnimalType animalType)
    {
        if (modelType == ModelBonesType.Horse)
            CharacterGenerate.GetInstance().LoadCommonCharacter(CharacterGenerate.CharacterDir + "Horse");
        else
            CharacterGenerate.GetInstance().LoadCommonCharacter(CharacterGenerate.GetCommonCharacterConfig(animalType));
        if (!loadedTypes.Contains(modelType))
            loadedTypes.Add(modelType);
    }
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Caches one scene object per scene type, creating it on first request and reusing it afterwards.
/// Names come only from scenes already created.
/// </summary>
public class SceneService : SingletonNoMono<SceneService>
{
    private Dictionary<EnumDataDef.SCENE_TYPE, AbsGameScene> SceneDic = new Dictionary<EnumDataDef.SCENE_TYPE, AbsGameScene>();

    public AbsGameScene GetCurScene(EnumDataDef.SCENE_TYPE sceneType)
    {
        AbsGameScene scene = null;
        // Clear leaves the dictionary null, so it is rebuilt here on the next request;
        // GetCurSceneName returns an empty string instead.
        if (SceneDic == null)
        {
            SceneDic = new Dictionary<EnumDataDef.SCENE_TYPE, AbsGameScene>();
        }
        if (!SceneDic.ContainsKey(sceneType))
        {
            // A scene type not in this switch is stored as null, so every later call returns null
            // for it.
            switch (sceneType)
            {
                case EnumDataDef.SCENE_TYPE.GameScreen:
                    scene = new GameScene();
                    break;
                case EnumDataDef.SCENE_TYPE.MainScreen:
                    scene = new MainScene();
                    break;
                case EnumDataDef.SCENE_TYPE.SelectScreen:
                    scene = new SelectLevelScene();
                    break;
            }
            SceneDic.Add(sceneType, scene);
        }
        return SceneDic[sceneType];
    }

    public string GetCurSceneName(EnumDataDef.SCENE_TYPE sceneType)
    {
        if (this.SceneDic != null && this.SceneDic.ContainsKey(sceneType))
        {
            return SceneDic[sceneType].SceneName;
        }
        return string.Empty;
    }

    public void Clear()
    {
        SceneDic.Clear();
        SceneDic = null;
    }
}

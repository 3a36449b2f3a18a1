using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;

public partial class MissionCtrl : MonoInstance<MissionCtrl> 
{
	#region NormalNpc
	IEnumerator AddNonPermanentNpcComponent( GameObject enermy , ModelBonesType modelBonesType ,AnimalType animalType , 
	                                         int ID , ScenePosType posType )
	{ 
		yield return null;
		MyColorData dColor = ModelType.GetInstance().GetNpcData ( ID ) ;
		string path = AnimateNpcSkin.GetInstance().InitEnemyNpcTexture( dColor );
		GameObject resourceObj = null;
		resourceObj = BundleMgr.Instance().InstantiateObject(path);
		GameObject CostumObj = null;
		if (resourceObj)
		{
			CostumObj = GameObject.Instantiate(resourceObj) as GameObject;
			CostumObj.SetActiveRecursively(true);
			ModelType.GetInstance().SetSkinMeshRenderer(CostumObj, (SkinType)dColor.skin_type);
			resourceObj = null;
		}
		else
		{
			CostumObj = ModelType.GetInstance().InstantiateObject((SkinType)dColor.skin_type);
		}
		
		if ( CostumObj == null )
		{
			CostumObj = ModelType.GetInstance().InstantiateObject( dColor ) 
				as GameObject ; 
		}
		
		Transform[] lsTrans = enermy.transform.GetComponentsInChildren <Transform>( ) ;
		for ( int index = 0 ; index < lsTrans.Length ; ++ index )
		{
			lsTrans[ index ].gameObject.layer = GameCtrl.NPCLayer ;
		}
				
		gameCtrl.m_pEnemyFactory.SetEnemyParent( enermy.transform , GameCtrl.GetInstance().m_pEnemyFactory.m_IsShowPlayerSkin ) ;
		CostumObj.transform.parent = enermy.transform ;
		CostumObj.transform.localPosition = Vector3.zero ;
		CostumObj.transform.localRotation = Quaternion.identity ;
		CostumObj.transform.localScale = Vector3.one ;
		CostumObj.name = "模型" ;
		Transform []trans = CostumObj.GetComponentsInChildren<Transform>() ;
		for ( int i = 0 ; i < trans.Length ; ++ i )
		{
			trans[ i ].gameObject.layer = GameCtrl.NPCLayer ;
		}
		SkinnedMeshRenderer []Skins = CostumObj.GetComponentsInChildren<SkinnedMeshRenderer>() ;
		for ( int i = 0 ; i < Skins.Length ; ++ i )
		{
			//自定义人物表面材质的Shader
			if ( GameSystemSetting.ShouldAIUseLightProbe())
			{
				Skins[ i ].useLightProbes = true ;
				Skins[ i ].sharedMaterial.shader = Shader.Find( "Mobile/Diffuse" ) ;
			}
			else 
			{
				Skins[ i ].sharedMaterial.shader = Shader.Find( "Unlit/Texture" ) ;
			}
		}
		EnemyNpcOriData oriData = ModelType.GetInstance().GetEnemyNpcOriData(ID);
		if ( oriData != null && oriData.isHatHaveOutline == 1 )
		{
			ModelType.GetInstance().ShaderReplace( CostumObj, SkinType.ST_Hat );
		}
		Player player = enermy.GetComponent<Player>() ;
		if ( player == null )
		{
			player = enermy.AddComponent<Player>() ;
		}
		if( enermy.GetComponent<AnimationCtrl>() == null )
		{
			enermy.AddComponent<AnimationCtrl>() ;
		}
		player.SetPosition( ModelInitPos.GetInstance().transform.position );
		NavMeshAgent agent = enermy.GetComponent<NavMeshAgent>() ;
		if ( agent == null )
		{
			agent = enermy.AddComponent<NavMeshAgent>() ;
		}
		agent.radius = 0.3f ;
		agent.enabled = true;
		switch ( modelBonesType )
		{
		case ModelBonesType.Cowboy:
			player.InitPlayer( PlayerBaseType.Cowboy );
			player.SetPlayerBones( CostumObj.transform , modelBonesType );
			player.animationCtrl.InitAnmation( player , CostumObj , modelBonesType , animalType );
			player.animationCtrl.PlayAnimation( 1.0f , AnimationType.Idle_01, true );
			player.animationCtrl.PlayAnimation( 1.0f , AnimationType.bothHandsIdle_01_ForTransition, true );
			player.m_player.m_dPlayerBaseData.m_dProperty.m_dMaxBlood = oriData.blood;		
			player.m_player.m_dPlayerBaseData.m_dProperty.m_dCurrentBlood = oriData.blood;
			player.m_player.m_dPlayerBaseData.m_dProperty.baseType = PlayerBaseType.Cowboy ;
			player.m_player.m_dPlayerBaseData.m_dAIdata.ID = ID;
			player.m_player.m_dPlayerBaseData.m_dAIdata.freq = oriData.freq;
			player.m_player.m_dPlayerBaseData.m_dAIdata.mustPickDropItem = (oriData.is_must_pick == 1);
			player.m_player.m_dPlayerBaseData.m_dAIdata.hasDropItem = true;
			player.m_player.m_dPlayerBaseData.m_dAIdata.dropItemID = oriData.item_drop;
			player.m_player.m_dPlayerBaseData.m_dAIdata.scenePosType = posType;
			player.m_player.m_dPlayerBaseData.m_dProperty.modelType = modelBonesType;
			player.m_player.m_dPlayerBaseData.m_dAIdata.enemyNpcOriData = EnemyNpcLoader.GetEnemyNpcOriData((int)ID);
			player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.MaxWalkSpeed = player.m_player.m_dPlayerBaseData.m_dAIdata.enemyNpcOriData.walk_speed ;
			player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.MaxRunSpeed = player.m_player.m_dPlayerBaseData.m_dAIdata.enemyNpcOriData.run_speed ;
			player.m_player.m_dPlayerBaseData.m_dProperty.soundType = (int)oriData.sound;
			player.m_player.m_dPlayerBaseData.m_dProperty.soundPara0 = (int)oriData.sound_para0;
			player.m_player.m_dPlayerBaseData.m_dProperty.soundPara1 = (int)oriData.sound_para1;
			player.m_player.m_dPlayerBaseData.m_dProperty.soundPara2 = (int)oriData.sound_para2;
			NormalPlayerFactory.InitTestingPlayerData( ID, oriData, player.m_player.m_dPlayerBaseData  );
			Transform posTransform = null;
			
			if ( posType != ScenePosType.T_NoMoveType )
			{
				posTransform = ScenePosCtrl.GetInstance().GetScenePos( posType );
			}
			if ( posTransform != null )
			{
				player.SetNavMesEnable( false );
				player.SetPosition( posTransform.position );
				player.SetRotation( posTransform.eulerAngles.y );
				player.SetNavMesEnable( true );
			}
			else 
			{
				player.SetNavMesEnable( false );
				player.SetPosition( ModelInitPos.GetInstance().transform.position );
				player.SetRotation( ModelInitPos.GetInstance().transform.eulerAngles.y );
				player.SetNavMesEnable( true );
			}
			GameRegion.SetColliderRegion ( modelBonesType , player );
			break ;
		case ModelBonesType.Horse:
			player.InitPlayer( PlayerBaseType.Horse );
			player.SetPlayerBones( CostumObj.transform , modelBonesType );
			player.animationCtrl.InitAnmation( player , CostumObj , modelBonesType , animalType );
			player.m_player.m_dPlayerBaseData.m_dProperty.m_dMaxBlood = oriData.blood;		
			player.m_player.m_dPlayerBaseData.m_dProperty.m_dCurrentBlood = oriData.blood;
			player.m_player.m_dPlayerBaseData.m_dProperty.baseType = PlayerBaseType.Horse;
			player.m_player.m_dPlayerBaseData.m_dAIdata.ID = ID;
			player.m_player.m_dPlayerBaseData.m_dAIdata.freq = oriData.freq;
			player.m_player.m_dPlayerBaseData.m_dAIdata.mustPickDropItem = (oriData.is_must_pick == 1);
			player.m_player.m_dPlayerBaseData.m_dAIdata.hasDropItem = true;
			player.m_player.m_dPlayerBaseData.m_dAIdata.dropItemID = oriData.item_drop;
			player.m_player.m_dPlayerBaseData.m_dAIdata.scenePosType = posType;
			player.m_player.m_dPlayerBaseData.m_dProperty.modelType = modelBonesType;
			player.m_player.m_dPlayerBaseData.m_dAIdata.enemyNpcOriData = EnemyNpcLoader.GetEnemyNpcOriData(ID);
			player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.MaxWalkSpeed = player.m_player.m_dPlayerBaseData.m_dAIdata.enemyNpcOriData.walk_speed ;
			player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.MaxRunSpeed = player.m_player.m_dPlayerBaseData.m_dAIdata.enemyNpcOriData.run_speed ;
			player.m_player.m_dPlayerBaseData.m_dProperty.soundType = (int)oriData.sound;
			player.m_player.m_dPlayerBaseData.m_dProperty.soundPara0 = (int)oriData.sound_para0;
			player.m_player.m_dPlayerBaseData.m_dProperty.soundPara1 = (int)oriData.sound_para1;
			player.m_player.m_dPlayerBaseData.m_dProperty.soundPara2 = (int)oriData.sound_para2;
			NormalPlayerFactory.InitTestingPlayerData( ID, oriData, player.m_player.m_dPlayerBaseData  );
			Transform horsePosTransform = null ;
			if ( posType != ScenePosType.T_NoMoveType )
			{
				horsePosTransform = ScenePosCtrl.GetInstance().GetScenePos( posType ) ;
			}
			if ( horsePosTransform != null )
			{
				player.SetNavMesEnable( false );
				player.SetPosition( horsePosTransform.position ) ;
				player.SetRotation( horsePosTransform.eulerAngles.y ) ;
				player.SetNavMesEnable( true );
			}
			else 
			{
				player.SetNavMesEnable( false );
				player.SetPosition( ModelInitPos.GetInstance().transform.position ) ;
				player.SetRotation( ModelInitPos.GetInstance().transform.eulerAngles.y ) ;
				player.SetNavMesEnable( true );
			}
			GameRegion.SetColliderRegion( modelBonesType , player ) ;
			break ;
		}
		if(ShadowObject == null)
		{
			ShadowObject = Resources.Load("Prefabs/Shadow");
		}
		player.Shadow = GameObject.Instantiate ( ShadowObject ) as GameObject ;
		player.Shadow.SetActiveRecursively( true );
		player.Shadow.transform.parent = player.gameObject.transform;
		player.Shadow.transform.localPosition = ShadowOffset;
		yield return 0 ;
	}
	#endregion
	#region Find NPC And Police
	IEnumerator AddPoliceComponent( GameObject enermy , ModelBonesType modelBonesType ,AnimalType animalType , 
	                                int PoliceID , ScenePosType posType )
	{
		yield return null;
		MyColorData dColor = ModelType.GetInstance().GetPoliceData ( PoliceID ) ;
		string path = AnimatePoliceSkin.GetInstance().InitPoliceTexture( dColor.style );
		GameObject CostumObj = null;
		
		GameObject resourceObj = BundleMgr.Instance().InstantiateObject(path);
		if (resourceObj)
		{
			CostumObj = GameObject.Instantiate(resourceObj) as GameObject;
			CostumObj.SetActiveRecursively(true);
			ModelType.GetInstance().SetSkinMeshRenderer(CostumObj, (SkinType)dColor.skin_type);
			resourceObj = null;
		}
		else
		{
			CostumObj = ModelType.GetInstance().InstantiateObject( (SkinType)dColor.skin_type ) 
				as GameObject ;
		}
		if ( CostumObj == null )
		{
			CostumObj = ModelType.GetInstance().InstantiateObject( dColor ) 
				as GameObject ; 
		}
		
		Transform[] lsTrans = enermy.transform.GetComponentsInChildren <Transform>( ) ;
		for ( int index = 0 ; index < lsTrans.Length ; ++ index )
		{
			lsTrans[ index ].gameObject.layer = GameCtrl.NPCLayer ;
		}
		
		Police_Infos police = PoliceLoader.GetPoliceInfo ( PoliceID ) ;
		Police_ChaseRule policeRule = PoliceLoader.GetPoliceChaseOriData ( police.ChaseRule ) ;
		
		
		gameCtrl.m_pEnemyFactory.SetEnemyParent( enermy.transform , false ) ;
		CostumObj.transform.parent = enermy.transform ;
		CostumObj.transform.localPosition = Vector3.zero ;
		CostumObj.transform.localRotation = Quaternion.identity ;
		CostumObj.transform.localScale = Vector3.one ;
		CostumObj.name = "模型" ;
		Transform []trans = CostumObj.GetComponentsInChildren<Transform>() ;
		for ( int i = 0 ; i < trans.Length ; ++ i )
		{
			trans[ i ].gameObject.layer = GameCtrl.NPCLayer ;
		}
		SkinnedMeshRenderer []Skins = CostumObj.GetComponentsInChildren<SkinnedMeshRenderer>() ;
		for ( int i = 0 ; i < Skins.Length ; ++ i )
		{
			//自定义人物表面材质的Shader
			if ( GameSystemSetting.ShouldAIUseLightProbe())
			{
				Skins[ i ].useLightProbes = true ;
				Skins[ i ].sharedMaterial.shader = Shader.Find( "Mobile/Diffuse" ) ;
			}
			else
			{
				Skins[ i ].sharedMaterial.shader = Shader.Find( "Unlit/Texture" ) ;

			}
		}
		
		ModelType.GetInstance().ShaderReplace( CostumObj, SkinType.ST_Hat);
		
		ModelType.GetInstance().NormalShaderRenew( CostumObj , SkinType.ST_Hair, GameCtrl.hairColorDefault[dColor.hair] );
		ModelType.GetInstance().NormalShaderRenew( CostumObj , SkinType.ST_Body, GameCtrl.bodyColorDefault );
		Player player = enermy.GetComponent<Player>() ;
		if ( player == null )
		{
			player = enermy.AddComponent<Player>() ;
		}
		if ( enermy.GetComponent<AnimationCtrl>() == null )
		{
			enermy.AddComponent<AnimationCtrl>() ;
		}
		player.SetPosition( ModelInitPos.GetInstance().transform.position );
		NavMeshAgent agent = enermy.GetComponent<NavMeshAgent>() ;
		if ( agent == null )
		{
			agent = enermy.AddComponent<NavMeshAgent>() ;
		}
		agent.radius = 0.3F ;
		agent.enabled = true;
		switch ( modelBonesType )
		{
		case ModelBonesType.Cowboy:
			player.InitPlayer( PlayerBaseType.Cowboy );
			player.SetPlayerBones( CostumObj.transform , modelBonesType );
			player.animationCtrl.InitAnmation( player , CostumObj , modelBonesType , animalType );
			player.animationCtrl.PlayAnimation( 1.0f , AnimationType.Idle_01, true );
			player.animationCtrl.PlayAnimation( 1.0f , AnimationType.bothHandsIdle_01_ForTransition, true );
			player.m_player.m_dPlayerBaseData.m_dProperty.m_dMaxBlood = police.blood ;		
			player.m_player.m_dPlayerBaseData.m_dProperty.m_dCurrentBlood = police.blood;
			player.m_player.m_dPlayerBaseData.m_dProperty.baseType = PlayerBaseType.Cowboy ;
			player.m_player.m_dPlayerBaseData.m_dAIdata.ID = PoliceID ;
			player.m_player.m_dPlayerBaseData.m_dAIdata.freq = 0 ;
			player.m_player.m_dPlayerBaseData.m_dAIdata.mustPickDropItem = false ;
			player.m_player.m_dPlayerBaseData.m_dAIdata.hasDropItem = true ;
			player.m_player.m_dPlayerBaseData.m_dAIdata.dropItemID = -1 ;
			player.m_player.m_dPlayerBaseData.m_dAIdata.policeOriData = police ;
			player.m_player.m_dPlayerBaseData.m_dAIdata.policeRuleOriData = policeRule ;
			player.m_player.m_dPlayerBaseData.m_dAIdata.scenePosType = posType;
			player.m_player.m_dPlayerBaseData.m_dProperty.soundType = (int)police.sound ;
			player.m_player.m_dPlayerBaseData.m_dProperty.soundPara0 = (int)police.sound_para0 ;
			player.m_player.m_dPlayerBaseData.m_dProperty.soundPara1 = (int)police.sound_para1 ;
			player.m_player.m_dPlayerBaseData.m_dProperty.soundPara2 = (int)police.sound_para2 ;
			player.m_player.m_dPlayerBaseData.m_dProperty.modelType = modelBonesType;
			player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.MaxWalkSpeed = player.m_player.m_dPlayerBaseData.m_dAIdata.policeOriData.walk_speed ;
			player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.MaxRunSpeed = player.m_player.m_dPlayerBaseData.m_dAIdata.policeOriData.run_speed ;
			player.m_player.m_dPlayerBaseData.m_dProperty.soundType = (int)police.sound;
			player.m_player.m_dPlayerBaseData.m_dProperty.soundPara0 = (int)police.sound_para0;
			player.m_player.m_dPlayerBaseData.m_dProperty.soundPara1 = (int)police.sound_para1;
			player.m_player.m_dPlayerBaseData.m_dProperty.soundPara2 = (int)police.sound_para2;
			
			
			Transform posTransform = null ;
			if ( posType != ScenePosType.T_NoMoveType )
			{
				posTransform = ScenePosCtrl.GetInstance().GetScenePos( posType ) ;
			}
			if ( posTransform != null )
			{
				player.SetNavMesEnable( false );
				player.SetPosition( posTransform.position );
				player.SetRotation( posTransform.eulerAngles.y ) ;
				player.SetNavMesEnable( true );
			}
			else 
			{
				player.SetNavMesEnable( false );
				player.SetPosition( ModelInitPos.GetInstance().transform.position );
				player.SetRotation( ModelInitPos.GetInstance().transform.eulerAngles.y ) ;
				player.SetNavMesEnable( true );
			}
			GameRegion.SetColliderRegion ( modelBonesType , player );
			break ;
		case ModelBonesType.Horse:
			player.InitPlayer( PlayerBaseType.Horse );
			player.SetPlayerBones( CostumObj.transform , modelBonesType );
			player.animationCtrl.InitAnmation( player , CostumObj , modelBonesType , animalType );
			player.m_player.m_dPlayerBaseData.m_dProperty.m_dMaxBlood = police.blood ;	
			Debug.Log( PoliceID );
			player.m_player.m_dPlayerBaseData.m_dProperty.m_dCurrentBlood = police.blood ;
			player.m_player.m_dPlayerBaseData.m_dProperty.baseType = PlayerBaseType.Horse ;
			player.m_player.m_dPlayerBaseData.m_dAIdata.ID = PoliceID ;
			player.m_player.m_dPlayerBaseData.m_dAIdata.freq = 0 ;
			player.m_player.m_dPlayerBaseData.m_dAIdata.mustPickDropItem = false ;
			player.m_player.m_dPlayerBaseData.m_dAIdata.hasDropItem = true ;
			player.m_player.m_dPlayerBaseData.m_dAIdata.dropItemID = -1 ;
			player.m_player.m_dPlayerBaseData.m_dAIdata.scenePosType = posType;
			player.m_player.m_dPlayerBaseData.m_dProperty.soundType = (int)police.sound ;
			player.m_player.m_dPlayerBaseData.m_dProperty.soundPara0 = (int)police.sound_para0 ;
			player.m_player.m_dPlayerBaseData.m_dProperty.soundPara1 = (int)police.sound_para1 ;
			player.m_player.m_dPlayerBaseData.m_dProperty.soundPara2 = (int)police.sound_para2 ;
			player.m_player.m_dPlayerBaseData.m_dAIdata.policeOriData = PoliceLoader.GetPoliceInfo( PoliceID ) ;
			player.m_player.m_dPlayerBaseData.m_dAIdata.policeRuleOriData = PoliceLoader.GetPoliceChaseOriData( player.m_player.m_dPlayerBaseData.m_dAIdata.policeOriData.ChaseRule ) ;
			player.m_player.m_dPlayerBaseData.m_dProperty.modelType = modelBonesType;
			player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.MaxWalkSpeed = player.m_player.m_dPlayerBaseData.m_dAIdata.policeOriData.walk_speed ;
			player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.MaxRunSpeed = player.m_player.m_dPlayerBaseData.m_dAIdata.policeOriData.run_speed ;
			player.m_player.m_dPlayerBaseData.m_dProperty.soundType = (int)police.sound;
			player.m_player.m_dPlayerBaseData.m_dProperty.soundPara0 = (int)police.sound_para0;
			player.m_player.m_dPlayerBaseData.m_dProperty.soundPara1 = (int)police.sound_para1;
			player.m_player.m_dPlayerBaseData.m_dProperty.soundPara2 = (int)police.sound_para2;
			Transform horsePosTransform = null ;
			
			if ( posType != ScenePosType.T_NoMoveType )
			{
				horsePosTransform = ScenePosCtrl.GetInstance().GetScenePos( posType ) ;
			}
			if ( horsePosTransform != null )
			{
				player.SetNavMesEnable( false );
				player.SetPosition( horsePosTransform.position ) ;
				player.SetRotation( horsePosTransform.eulerAngles.y ) ;
				player.SetNavMesEnable( true );
			}
			else 
			{
				player.SetNavMesEnable( false );
				player.SetPosition( ModelInitPos.GetInstance().transform.position ) ;
				player.SetRotation( ModelInitPos.GetInstance().transform.eulerAngles.y );
				player.SetNavMesEnable( true );
			}
			GameRegion.SetColliderRegion( modelBonesType , player ) ;
			break ;
		}
		if(ShadowObject == null)
		{
			ShadowObject = Resources.Load("Prefabs/Shadow");
		}
		player.Shadow = GameObject.Instantiate ( ShadowObject ) as GameObject ;
		player.Shadow.SetActiveRecursively( true );
		player.Shadow.transform.parent = player.gameObject.transform;
		player.Shadow.transform.localPosition = ShadowOffset;
		yield return 0 ;
	}
	#endregion
	#region Animal
	public Player AddAnimalComponent( GameObject Parent , GameObject animalObject , 
	                                 AnimalOriData animalOriData , ScenePosType posType )
	{
		ModelBonesType modelBonesType = ModelTypeConvert.ConvertAnimal2ModelBoneType ( animalOriData.animalType ) ;
		GameCtrl.GetInstance().m_pEnemyFactory.SetEnemyParent( Parent.transform , false ) ;
		if (animalObject.animation != null) {
			animalObject.animation.cullingType = AnimationCullingType.BasedOnRenderers;
		}
		#region 正常的动物
		Transform [] lsTrans = Parent.transform.GetComponentsInChildren <Transform>( ) ;
		for ( int index = 0 ; index < lsTrans.Length ; ++ index )
		{
			lsTrans[ index ].gameObject.layer = GameCtrl.AnimalLayer ;
		}
		
		SkinnedMeshRenderer []Skins = Parent.transform.GetComponentsInChildren<SkinnedMeshRenderer>() ;
		for ( int i = 0 ; i < Skins.Length ; ++ i )
		{
			//自定义人物表面材质的Shader
			if ( GameSystemSetting.ShouldAIUseLightProbe())
			{
				Skins[ i ].useLightProbes = true ;
				Skins[ i ].sharedMaterial.shader = Shader.Find( "Mobile/Diffuse" ) ;
			}
			else
			{
				Skins[ i ].sharedMaterial.shader = Shader.Find( "Unlit/Texture" ) ;
			}
			Skins[i].updateWhenOffscreen = true;
		}       
		Player player = Parent.GetComponent<Player>() ;
		if ( player == null )
		{
			player = Parent.AddComponent<Player>() ;
		}
		if ( Parent.GetComponent<AnimationCtrl>() == null )
		{
			Parent.AddComponent<AnimationCtrl>() ;
		}
		player.SetPosition( ModelInitPos.GetInstance().transform.position );
		NavMeshAgent agent = Parent.GetComponent<NavMeshAgent>() ;
		if ( agent == null )
		{
			agent = Parent.AddComponent<NavMeshAgent>() ;
		}
		agent.radius = 0.3F ;
		agent.enabled = true;
		switch ( modelBonesType )
		{
		case ModelBonesType.Cowboy:
			player.InitPlayer( PlayerBaseType.Cowboy ) ;
			player.SetPlayerBones( animalObject.transform , modelBonesType ) ;
			player.animationCtrl.InitAnmation( player , animalObject , modelBonesType , animalOriData.animalType ) ;
			player.animationCtrl.PlayAnimation( 1.0f , AnimationType.Idle_01, true );
			player.animationCtrl.PlayAnimation( 1.0f , AnimationType.bothHandsIdle_01_ForTransition, true );
			player.m_player.m_dPlayerBaseData.m_dProperty.m_dMaxBlood = animalOriData.max_blood ;		
			player.m_player.m_dPlayerBaseData.m_dProperty.m_dCurrentBlood = animalOriData.max_blood ;
			player.m_player.m_dPlayerBaseData.m_dProperty.baseType = PlayerBaseType.Cowboy ;
			player.m_player.m_dPlayerBaseData.m_dAIdata.ID = animalOriData.ID;
			if ( animalOriData.item_drop >= 0 )
			{
				player.m_player.m_dPlayerBaseData.m_dAIdata.mustPickDropItem = (animalOriData.must_pick==1);
				player.m_player.m_dPlayerBaseData.m_dAIdata.hasDropItem = true;
				player.m_player.m_dPlayerBaseData.m_dAIdata.dropItemID = animalOriData.item_drop;
			}
			player.m_player.m_dPlayerBaseData.m_dAIdata.scenePosType = posType;
			
			player.m_player.m_dPlayerBaseData.m_dProperty.modelType = modelBonesType;
			player.m_player.m_dPlayerBaseData.m_dAIdata.animalType = animalOriData.animalType;
			player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.MaxWalkSpeed = animalOriData.walk_speed ;
			player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.MaxRunSpeed = animalOriData.run_speed ;
			Transform posTransform = null ;
			if ( posType != ScenePosType.T_NoMoveType )
			{
				posTransform = ScenePosCtrl.GetInstance().GetScenePos( posType ) ;
			}
			if ( posTransform != null )
			{
				player.SetNavMesEnable( false );
				player.SetPosition( posTransform.position ) ;
				player.SetRotation( posTransform.eulerAngles.y ) ;
				player.SetNavMesEnable( true );
			}
			else 
			{
				player.SetNavMesEnable( false );
				player.SetPosition( ModelInitPos.GetInstance().transform.position ) ;
				player.SetRotation( ModelInitPos.GetInstance().transform.eulerAngles.y ) ;
				player.SetNavMesEnable( true );
			}
			GameRegion.SetColliderRegion( modelBonesType , player ) ;
			break ;
		case ModelBonesType.Horse:
			player.InitPlayer( PlayerBaseType.Horse ) ;
			player.SetPlayerBones( animalObject.transform , modelBonesType ) ;
			player.animationCtrl.InitAnmation( player , animalObject , modelBonesType , animalOriData.animalType ) ;
			player.m_player.m_dPlayerBaseData.m_dProperty.m_dMaxBlood = animalOriData.max_blood ;		
			player.m_player.m_dPlayerBaseData.m_dProperty.m_dCurrentBlood = animalOriData.max_blood;
			player.m_player.m_dPlayerBaseData.m_dProperty.baseType = PlayerBaseType.Horse;
			player.m_player.m_dPlayerBaseData.m_dAIdata.ID = animalOriData.ID;
			if ( animalOriData.item_drop >= 0 )
			{
				player.m_player.m_dPlayerBaseData.m_dAIdata.mustPickDropItem = (animalOriData.must_pick==1);
				player.m_player.m_dPlayerBaseData.m_dAIdata.hasDropItem = true;
				player.m_player.m_dPlayerBaseData.m_dAIdata.dropItemID = animalOriData.item_drop;
			}
			player.m_player.m_dPlayerBaseData.m_dAIdata.scenePosType = posType;
			
			player.m_player.m_dPlayerBaseData.m_dProperty.modelType = modelBonesType;
			player.m_player.m_dPlayerBaseData.m_dAIdata.animalType = animalOriData.animalType;
			player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.MaxWalkSpeed = animalOriData.walk_speed ;
			player.m_dPlayerData.m_dMoveParam.m_dMaxSpeed.MaxRunSpeed = animalOriData.run_speed ;
			Transform horsePosTransform = null ;
			if ( posType != ScenePosType.T_NoMoveType )
			{
				horsePosTransform = ScenePosCtrl.GetInstance().GetScenePos( posType ) ;
			}
			if ( horsePosTransform != null )
			{
				player.SetNavMesEnable( false );
				player.SetPosition( horsePosTransform.position ) ;
				player.SetRotation( horsePosTransform.eulerAngles.y ) ;
				player.SetNavMesEnable( true );
			}
			else 
			{
				player.SetNavMesEnable( false );
				player.SetPosition( ModelInitPos.GetInstance().transform.position ) ;
				player.SetRotation( ModelInitPos.GetInstance().transform.eulerAngles.y ) ;
				player.SetNavMesEnable( true );
			}
			GameRegion.SetColliderRegion( modelBonesType , player ) ;
			break ;
		}
		#endregion
		#region animal shadow
		if(ShadowObject == null)
		{
			ShadowObject = Resources.Load("Prefabs/Shadow");
		}
		player.Shadow = GameObject.Instantiate ( ShadowObject ) as GameObject ;
		player.Shadow.SetActiveRecursively( true );
		player.Shadow.transform.parent = player.gameObject.transform;
		player.Shadow.transform.localPosition = ShadowOffset;
		#endregion
		return player;
	}
	#endregion 
	
	
	#region 随机武器和刀具
#if MISSIONCTRL_OTHER_COPY //BundleMgr/GunCutter 那一代的武器生成; 留在编译中的是 Asset/Script/Scripts/MissionCtrl/ 里用 CharacterGenerate 的那份
	IEnumerator GenerateGun( int gun_ID , Player player )
	{
		yield return null ;
		string prefab;
		GunCutterOriData dGun = GunCutterLoader.GetGunData ( gun_ID ) ;
		if(dGun.gun_Model == GameConstants.UnknownID)
		{
			prefab = "Prefabs/Model/Third_Person_Model/Gun3r/" + dGun.gun_Identity + "_3r";
		}
		else
		{
			prefab = string.Format("Prefabs/Model/Third_Person_Model/Gun3r/model_{0}_3r", dGun.gun_Model);
		}
		
		GameObject obj = BundleMgr.Instance().InstantiateObject(prefab);
		
		if ( obj == null )
		{
			if (dGun.gun_Model == GameConstants.UnknownID)
			{
				prefab = "Prefabs/Model/Third_Person_Model/Gun3r/CommonModel_3r";
			}
			else
			{
				prefab = "Prefabs/Model/Third_Person_Model/Gun3r/modelnull_3r";
			}
			
			obj = BundleMgr.Instance().InstantiateObject(prefab);
		}
		Transform [] lsTrans = player.transform.GetComponentsInChildren <Transform>( ) ;
		for ( int index = 0 ; index < lsTrans.Length ; ++ index )
		{
			lsTrans[ index ].gameObject.layer = (int)GameConstants.GameLayer.L_Player;
		}
		obj.layer = (int)GameConstants.GameLayer.L_Player;
		obj.name = "body_B_W_gun_ver001";
		
		string textureCount = player.m_player.m_dPlayerBaseData.m_dProperty.modelType.ToString().ToLower();
		if ( textureCount == ModelBonesType.Police.ToString().ToLower() 
		    || textureCount == ModelBonesType.NormalPeople.ToString().ToLower() )
		{
			textureCount = ModelBonesType.Cowboy.ToString().ToLower();
			textureCount = textureCount + "_";
		}
		else
		{
			textureCount = textureCount + "_";
		}
		GameObject objSkin = new GameObject();
		bool isSelfResourceGun = false;
		objSkin.name = "SkinObject";
		//先判断下weapon_ID是否存在，防止Load不到
		if (!string.IsNullOrEmpty(dGun.weapon_ID))
		{
			Texture tex = BundleMgr.Instance().LoadTexture( "Textures/GunTextures/" + textureCount + dGun.weapon_ID ) as Texture ;
			if ( tex != null )
			{
				Renderer render = objSkin.AddComponent ( typeof ( SkinnedMeshRenderer ) ) as Renderer ;
				render.material.shader = Shader.Find( "Unlit/Texture" ) ;
				render.material.mainTexture = tex ;
				render.lightmapIndex = 255;
				objSkin.name = dGun.weapon_ID;
			}
			else 
			{
				isSelfResourceGun = true;
			}
		}
		else
		{
			isSelfResourceGun = true;
		}
		if(isSelfResourceGun == true)
		{
			objSkin.name = gun_ID.ToString();
			
			Texture tex = MyResourcesManager.LoadCustomGunTexture( gun_ID.ToString() ) as Texture ;
			if ( tex != null)
			{
				Renderer render = objSkin.AddComponent ( typeof ( SkinnedMeshRenderer ) ) as Renderer;
				render.material.shader = Shader.Find( "Unlit/Texture" );
				render.material.mainTexture = tex;
				render.lightmapIndex = 255;
			}
			else
			{
				Debug.LogWarning(string.Format("Can not find gun texture {0}", dGun.weapon_ID));
				Renderer render = objSkin.AddComponent ( typeof ( SkinnedMeshRenderer ) ) as Renderer ;
				render.material.shader = Shader.Find( "Unlit/Texture" );
				render.material.color = Color.black;
			}
		}
		Transform existBone = ModelTypeConvert.GetChildTransform ( player.gameObject.transform , "Bip_RightHandWeaponLink" ) ;
		if ( existBone == null )
		{
			Transform preBone = ModelTypeConvert.GetChildTransform ( player.gameObject.transform , "Reference" ) ;
			ModelTypeConvert.InitRightHandWeaponLinkBone ( preBone.gameObject , ModelBonesType.Cowboy.ToString() ) ;
		}
		existBone = ModelTypeConvert.GetChildTransform ( player.gameObject.transform , "Bip_RightHandWeaponLink" ) ;
		objSkin.transform.parent = existBone ; 
		obj.transform.parent = existBone;
		obj.transform.localPosition = Vector3.zero ;
		obj.transform.localRotation = Quaternion.identity ;
		objSkin.transform.localPosition = new Vector3 ( 0 , 0 , 1f ) ;
		objSkin.transform.localRotation = Quaternion.Euler ( -90 , 0 , 0 ) ;
		
		if ( player.RightObject == null )
		{
			GameObject linkObj = new GameObject ( ) ;
			linkObj.name = GunCutter.RightLinkObj ;
			for ( int bone_i = 0 ; bone_i < obj.transform.childCount ; ++ bone_i )
			{
				Transform targetTrans = ModelTypeConvert.GetChildTransform ( obj.transform.GetChild ( bone_i ).gameObject , "Bone" ) ;
				if ( targetTrans == null )
				{
					continue;
				}
				Transform wantedTransform = ModelTypeConvert.GetChildTransform ( targetTrans.gameObject , GunCutter.obj_WScale ) ;
				if ( wantedTransform != null )
				{
					obj.transform.GetChild ( 0 ).parent = linkObj.transform;
					break ;
				}
				wantedTransform = ModelTypeConvert.GetChildTransform ( targetTrans.gameObject , GunCutter.obj_Stand ) ;
				if ( wantedTransform != null )
				{
					obj.transform.GetChild ( 0 ).parent = linkObj.transform;
					break ;
				}
			}
			player.RightObject = linkObj ;
			linkObj.transform.parent = obj.transform ;
			linkObj.transform.localPosition = Vector3.zero ;
			linkObj.transform.localRotation = Quaternion.identity ;
			obj.transform.parent = null ;
		}
		obj.transform.parent = player.gameObject.transform ;
		player.gameObject.transform.parent = player.m_player.m_dPlayerBaseData.m_dProperty.modelRootTrans;
		yield return 0;
	}
	
	IEnumerator GenerateKnife( int knife_ID , Player player )
	{
		yield return null ;
		GunCutterOriData dKnife = GunCutterLoader.GetGunData( knife_ID ) ;
		string prefab = "Prefabs/Model/Weapon/Model/" + dKnife.gun_Identity + "_Body" ;
		string prefabLeft;
		if(dKnife.gun_Model == GameConstants.UnknownID)
		{
			prefabLeft = "Prefabs/Model/Third_Person_Model/Left_Knife/MeleeLeft";
		}
		else
		{
			prefabLeft = string.Format("Prefabs/Model/Third_Person_Model/Left_Knife/modelLeft_{0}", dKnife.gun_Model);
		}
		
		GameObject obj;
		if ( dKnife.weapon_ID != "domo_juesestone_20121207_shangchuan3" && dKnife.weapon_ID != "domo_juesestone_20121229_boli" ) 
		{
			prefab = prefab + "_" + player.m_player.m_dPlayerBaseData.m_dProperty.modelType ;
			
			obj = BundleMgr.Instance().InstantiateObject(prefab);
		} 
		else
		{
			prefab = prefab + "_" + "NpcBoss";
			prefabLeft = prefabLeft + "_" + "GuiGuLAO";
			obj = BundleMgr.Instance().InstantiateObject(prefab);
		}
		if ( obj == null )
		{
			if ( dKnife.gun_Identity == "j_w_tp_001" || dKnife.gun_Identity == "j_w_tp_002" 
			    || dKnife.gun_Identity == "j_w_tp_003" || dKnife.gun_Identity == "j_w_tp_004" 
			    || dKnife.gun_Identity == "j_w_tp_005" || dKnife.gun_Identity == "j_w_tp_006" 
			    || dKnife.gun_Identity == "j_w_tp_007" || dKnife.gun_Identity == "j_w_tp_008" 
			    || dKnife.gun_Identity == "j_w_tp_009" || dKnife.gun_Identity == "j_w_tp_010" 
			    || dKnife.gun_Identity == "j_w_tp_011" || dKnife.gun_Identity == "j_w_tp_012" )
			{
				prefab = "Prefabs/Model/Weapon/Model/domo_juesestone_20121210_hezi" ;
				obj = BundleMgr.Instance().InstantiateObject (prefab);
			}
			else
			{
				if (dKnife.gun_Model == GameConstants.UnknownID)
				{
					prefab = "Prefabs/Model/Third_Person_Model/Left_Knife/MeleeCommonModel";
				}
				else
				{
					prefab = "Prefabs/Model/Third_Person_Model/Left_Knife/modelLeftnull";
				}
				
				obj = BundleMgr.Instance().InstantiateObject (prefab);
			}
		}
		Transform [] lsTrans = player.transform.GetComponentsInChildren <Transform>( ) ;
		for ( int index = 0 ; index < lsTrans.Length ; ++ index )
		{
			lsTrans[ index ].gameObject.layer = (int)GameConstants.GameLayer.L_Player;
		}
		obj.name = "body_B_tp_006_b_w";
		obj.layer = (int)GameConstants.GameLayer.L_Player;
		
		GameObject objSkin = new GameObject();
		objSkin.name = "SkinObject";
		//先判断下weapon_ID是否存在，防止Load不到
		bool isSelfResourceCutter = false;
		if (!string.IsNullOrEmpty(dKnife.weapon_ID))
		{
			Texture tex;
			if ( dKnife.weapon_ID != "domo_juesestone_20121207_shangchuan3"
			    && dKnife.weapon_ID != "domo_juesestone_20121229_boli" ) 
			{
				tex = BundleMgr.Instance().LoadTexture( "Textures/GunTextures/cowboy_" + dKnife.weapon_ID ) as Texture ;
			} 
			else
			{
				tex = BundleMgr.Instance().LoadTexture( "Textures/GunTextures/BOSSnpc_" + dKnife.weapon_ID ) as Texture ;
			}
			if ( tex != null )
			{
				Renderer render = objSkin.AddComponent ( typeof ( SkinnedMeshRenderer ) ) as Renderer;
				render.material.shader = Shader.Find ( "Unlit/Texture" );
				render.material.mainTexture = tex;
				render.lightmapIndex = 255;
				objSkin.name = dKnife.weapon_ID;
			}
			else 
			{
				isSelfResourceCutter = true;
			}
		}
		else 
		{
			isSelfResourceCutter = true;
		}
		
		if(isSelfResourceCutter)
		{
			objSkin.name = knife_ID.ToString();
			
			Texture tex = MyResourcesManager.LoadCustomGunTexture( knife_ID.ToString() );
			if ( tex != null )
			{
				Renderer render = objSkin.AddComponent ( typeof ( SkinnedMeshRenderer ) ) as Renderer ;
				render.material.shader = Shader.Find( "Unlit/Texture" ) ;
				render.material.mainTexture = tex ;
				render.lightmapIndex = 255;
			}
			else
			{
				Debug.LogWarning(string.Format("Can not find cutter texture {0}", dKnife.weapon_ID));
				Renderer render = objSkin.AddComponent ( typeof ( SkinnedMeshRenderer ) ) as Renderer ;
				render.material.shader = Shader.Find( "Unlit/Texture" );
				render.material.color = Color.black;
			}
		}
		
		Transform existBone = ModelTypeConvert.GetChildTransform ( player.gameObject.transform , "Bip_RightHandWeaponLink" ) ;
		if ( existBone == null )
		{
			Transform preBone = ModelTypeConvert.GetChildTransform ( player.gameObject.transform , "Reference" ) ;
			ModelTypeConvert.InitRightHandWeaponLinkBone ( preBone.gameObject , ModelBonesType.Cowboy.ToString() ) ;
		}
		existBone = ModelTypeConvert.GetChildTransform ( player.gameObject.transform , "Bip_RightHandWeaponLink" ) ;
		if ( dKnife.weapon_ID != "domo_juesestone_20121207_shangchuan3"
		    && dKnife.weapon_ID != "domo_juesestone_20121229_boli" ) 
		{
			objSkin.transform.parent = existBone ; 
			obj.transform.parent = existBone;
			obj.transform.localPosition = Vector3.zero ;
			obj.transform.localRotation = Quaternion.identity ;
		} 
		else
		{
			objSkin.transform.parent = null ; 
			obj.transform.parent = player.gameObject.transform;
			obj.transform.localPosition = Vector3.zero ;
			obj.transform.localRotation = Quaternion.identity ;
			objSkin.transform.parent = obj.transform;
		}
		objSkin.transform.localPosition = new Vector3 ( 0 , 0 , -obj.transform.localScale.x);
		objSkin.transform.localRotation = Quaternion.Euler ( 90 , 0 , 0 ) ;
		//再找左手的
		GameObject objLeftSkin = new GameObject();
		objLeftSkin.name = "SkinObject";
		//先判断下weapon_ID是否存在，防止Load不到
		if (!string.IsNullOrEmpty(dKnife.weapon_ID))
		{
			Texture tex = BundleMgr.Instance().LoadTexture( "Textures/GunTextures/cowboy_" + dKnife.weapon_ID + "_up" ) as Texture ;
			if ( tex != null )
			{
				Renderer render = objLeftSkin.AddComponent ( typeof ( SkinnedMeshRenderer ) ) as Renderer;
				render.material.shader = Shader.Find ( "Unlit/Texture" );
				render.material.mainTexture = tex;
				render.lightmapIndex = 255;
				objLeftSkin.name = dKnife.weapon_ID;
			}
			else 
			{
				isSelfResourceCutter = true;
			}
		}
		else 
		{
			isSelfResourceCutter = true;
		}
		
		if(isSelfResourceCutter)
		{
			objLeftSkin.name = knife_ID.ToString();
			
			Texture tex = MyResourcesManager.LoadCustomGunTexture( knife_ID.ToString() );
			if ( tex != null)
			{
				Renderer render = objLeftSkin.AddComponent ( typeof ( SkinnedMeshRenderer ) ) as Renderer ;
				render.material.shader = Shader.Find( "Unlit/Texture" ) ;
				render.material.mainTexture = tex;
				render.lightmapIndex = 255;
			}
			else
			{
				Debug.LogWarning(string.Format("Can not find left cutter texture {0}", dKnife.weapon_ID));
				Renderer render = objLeftSkin.AddComponent ( typeof ( SkinnedMeshRenderer ) ) as Renderer ;
				render.material.shader = Shader.Find( "Unlit/Texture" );
				render.material.color = Color.black;
			}
		}
		
		existBone = ModelTypeConvert.GetChildTransform ( player.gameObject.transform , "Bip_LeftHandWeaponLink" ) ;
		if ( existBone == null )
		{
			Transform preBone = ModelTypeConvert.GetChildTransform ( player.gameObject.transform , "Reference" ) ;
			ModelTypeConvert.InitLeftHandWeaponLinkBone ( preBone.gameObject , ModelBonesType.Cowboy.ToString() ) ;
		}
		existBone = ModelTypeConvert.GetChildTransform ( player.gameObject.transform , "Bip_LeftHandWeaponLink" ) ;
		objLeftSkin.transform.parent = existBone ; 
		if( prefabLeft != "Prefabs/Model/Third_Person_Model/Left_Knife/modelLeft_GuiGuLAO")
		{
			prefabLeft = prefabLeft + "_" + player.m_player.m_dPlayerBaseData.m_dProperty.modelType ;
		}
		obj = BundleMgr.Instance().InstantiateObject(prefabLeft);
		
		if ( obj == null )
		{
			if (dKnife.gun_Model == GameConstants.UnknownID)
			{
				prefabLeft = "Prefabs/Model/Third_Person_Model/Left_Knife/MeleeLeftCommonModel";
			}
			else
			{
				prefabLeft = "Prefabs/Model/Third_Person_Model/Left_Knife/modelLeftnull";
			}
			
			obj = BundleMgr.Instance().InstantiateObject(prefabLeft);
		}
		lsTrans = player.transform.GetComponentsInChildren <Transform>( ) ;
		for ( int index = 0 ; index < lsTrans.Length ; ++ index )
		{
			lsTrans[ index ].gameObject.layer = (int)GameConstants.GameLayer.L_Player;
		}
		obj.layer = (int)GameConstants.GameLayer.L_Player;
		obj.name = "body_B_tp_006_b_w_left";
		
		obj.transform.parent = existBone;
		obj.transform.localPosition = Vector3.zero ;
		obj.transform.localRotation = Quaternion.identity ;
		obj.transform.parent = player.gameObject.transform ;
		
		if ( player.LeftObject == null )
		{
			GameObject linkLeftObj = new GameObject ( ) ;
			linkLeftObj.name = GunCutter.LeftLinkObj ;
			for ( int bone_i = 0 ; bone_i < obj.transform.childCount ; ++ bone_i )
			{
				Transform targetTrans = 
					ModelTypeConvert.GetChildTransform ( obj.transform.GetChild ( bone_i ).gameObject , "Bone" ) ;
				if ( targetTrans == null )
				{
					continue ;
				}
				Transform wantedTransform = ModelTypeConvert.GetChildTransform( targetTrans.gameObject , 
				                                                               GunCutter.obj_WScale ) ;
				if ( wantedTransform != null )
				{
					obj.transform.GetChild ( 0 ).parent = linkLeftObj.transform ;
					break ;
				}
				wantedTransform = ModelTypeConvert.GetChildTransform( targetTrans.gameObject , GunCutter.obj_Stand ) ;
				if ( wantedTransform != null )
				{
					obj.transform.GetChild ( 0 ).parent = linkLeftObj.transform ;
					break ;
				}
			}
			player.LeftObject = linkLeftObj ;
			linkLeftObj.transform.parent = obj.transform ;
			linkLeftObj.transform.localPosition = Vector3.zero ;
			linkLeftObj.transform.localRotation = Quaternion.identity ;
			obj.transform.parent = null ;
		}
		obj.transform.parent = player.gameObject.transform ;
		
		player.gameObject.transform.parent = player.m_player.m_dPlayerBaseData.m_dProperty.modelRootTrans;
		yield return 0;
	}
#endif
	#endregion
	
	#region IntEquips
	IEnumerator ChangeHorseClothes( AnimalType animalType )
	{
		yield return null ;
		GameObject horse = null ;
		switch ( animalType )
		{
		case AnimalType.At_Deer:
			horse = GameObject.Find ( "Model" ) ;
			if ( horse == null )
			{
				Debug.LogError ( "[Error]----Sorry I did not find" + animalType.ToString() + "Model!" ) ;
				break ;
			}
			AnimateDeerSkin.GetInstance().ChangeToBattleSkin ( horse ) ;
			break ;
		case AnimalType.At_Cheetah:
			horse = GameObject.Find ( "Model" ) ;
			if ( horse == null )
			{
				Debug.LogError ( "[Error]----Sorry I did not find" + animalType.ToString() + "Model!" ) ;
				break ;
			}
			AnimateCheetahSkin.GetInstance().ChangeToBattleSkin ( horse ) ;
			break ;
		case AnimalType.At_Bear:
			horse = GameObject.Find ( "Model" ) ;
			if ( horse == null )
			{
				Debug.LogError ( "[Error]----Sorry I did not find" + animalType.ToString() + "Model!" ) ;
				break ;
			}
			AnimateBeerSkin.GetInstance().ChangeToBattleSkin ( horse ) ;
			break ;
		default:
		case AnimalType.At_YouQiangMa:
			horse = GameObject.Find ( "ModelHorse" ) ;
			if ( horse == null )
			{
				Debug.LogError ( "[Error]----Sorry I did not find" + animalType.ToString() + "Model!" ) ;
				break ;
			}
			AnimateHorseSkin.GetInstance().ChangeToBattleSkin ( horse ) ;
			break ;
		}
	}
	#endregion
	
	#region 任务的动画播放
	public Player GetMissionPlayer( MissionUnlockType missionType , int missionID )
	{
		Player player = null;
		switch (missionType)
		{
		case MissionUnlockType.Main:
			if (missionMainPlayer.ContainsKey(missionID))
			{
				player = missionMainPlayer[missionID];
			}
			break;
		case MissionUnlockType.Branch:
			if (missionBranchPlayers.ContainsKey(missionID))
			{
				player = missionBranchPlayers[missionID];
			}
			break;
		default:
			break;
		}
		return player;
	}
	
	public void PlayerEnterMissionRegion( MissionUnlockType missionType , int missionID )
	{
		Player player = GetMissionPlayer( missionType , missionID ) ;
		if ( player != null )
		{
			MessageDispatcher.Instance.DispatchMsg( -1 , player.m_player.ID() , 
			                                       FSMMessageType.EnterMissionArea );
		}
	}
	
	public void PlayerExitMissionRegion( MissionUnlockType missionType , int missionID )
	{
		Player player = GetMissionPlayer( missionType , missionID ) ;
		if ( player != null )
		{
			MessageDispatcher.Instance.DispatchMsg( -1 , player.m_player.ID() , 
			                                       FSMMessageType.ExitMissionArea );
		}
	}
	#endregion
	
	#region 40 ~ 41 Foundation Fund
	/// <summary>
	/// 任务完成时，需要掉落的物品
	/// </summary>
	public void AddDropItems( GameObject dropItem )
	{
		dropItems.Add ( dropItem ) ;
	}
	
	/// <summary>
	/// 根据掉落物品的ID获得随机的物品
	/// </summary>
	public bool GetDropGoods( int dropItemID , ref int DropGoodsID , ref int DropGoodsNum )
	{
		if ( dropItemID < 0 )
		{
			return false;
		}
		DropItemOriData item = DropItemLoader.GetDropItemOriData ( dropItemID ) ;
		//随机
		int goodID = -1;
		int goodNum = 0 ;
		float random = Random.Range (  0f , 1f ) ;
		if ( item.item1_id >= 0 && random <= item.item1_prob)
		{
			goodID = item.item1_id ;
			goodNum = Random.Range ( item.item1_min , item.item1_max + 1) ;
		}
		if ( goodID < 0 && item.item2_id >= 0 && random <= ( item.item1_prob + item.item2_prob ) )
		{
			goodID = item.item2_id ;
			goodNum = Random.Range (  item.item2_min , item.item2_max + 1 ) ;
		}
		if ( goodID < 0 && item.item3_id >= 0 && random <= ( item.item1_prob + item.item2_prob + item.item3_prob ) )
		{
			goodID = item.item3_id ;
			goodNum = Random.Range ( item.item3_min , item.item3_max + 1 ) ;
		}
		if ( goodID >= 0)
		{
			DropGoodsID = goodID ;
			DropGoodsNum = goodNum ;
			return true ;
		}
		return false;
	}
	
	public void PlayerNearDropItem( GameObject skinObject , ColliderType collideType )
	{
		if ( dropItems.Contains( skinObject ) )
		{
			dropItems.Remove ( skinObject ) ;
		}
		DropItemCtrl dropItemCtrl = skinObject.GetComponent<DropItemCtrl> () ;
		
		if ( dropItemCtrl.GoodIDs < 0 )
		{
			Destroy ( skinObject ) ;
			return ;
		}
		GoodsOriData dropItemObj = GoodsLoader.GetGoodsOriData ( dropItemCtrl.GoodIDs ) ;
		
		AddPlayerGoods ( dropItemObj.dropGoodsType , dropItemCtrl.GoodNum ) ;
		DropGoodsType goodsType = dropItemObj.dropGoodsType;
		if (
			goodsType == DropGoodsType.BloodVial||
			goodsType == DropGoodsType.BigBloodVial||
			goodsType == DropGoodsType.PistolAmmo||
			goodsType == DropGoodsType.ShotgunAmmo||
			goodsType == DropGoodsType.RifleAmmo||
			goodsType == DropGoodsType.DeerSkin||
			goodsType == DropGoodsType.CheetahSkin||
			goodsType == DropGoodsType.BearSkin||
			goodsType == DropGoodsType.WolfSkin||
			goodsType == DropGoodsType.FoxSkin||
			goodsType == DropGoodsType.GunPart1 ||
			goodsType == DropGoodsType.GunPart2 ||
			goodsType == DropGoodsType.GunPart3 ||
			goodsType == DropGoodsType.GunPart4 ||
			goodsType == DropGoodsType.Diamond ||
			goodsType == DropGoodsType.WHISKY
			) 
		{
			MessageDispatcher.Instance.DispatchMsg ( -1 , GameCtrl.GetInstance().m_MissionEntity.ID() , 
			                                         FSMMessageType.Mission_PickedSkin , dropItemCtrl ) ;
		}
		UI_Manage.GetInstance ().ui_PlayingUIDropList.GenerateDropItem(dropItemObj.dropGoodsType,dropItemCtrl.GoodNum);
		Destroy ( skinObject ) ;
	}
	
	public static void AddPlayerGoods( DropGoodsType goodTypes , int number )
	{
		switch ( goodTypes )
		{
		case DropGoodsType.BloodVial:
			GameDataSave.MinBloodCurNum += number ;
			GameDataSave.MinBloodCurNum = Mathf.Clamp ( GameDataSave.MinBloodCurNum
			                                           , 0 , GameDataSave.MinBloodMaxNum ) ;
			
			UI_Manage.GetInstance().uiPlayingUICreator.CheckBloodHints();
			
			break ;
		case DropGoodsType.BigBloodVial:
			GameDataSave.MaxBloodCurNum += number ;
			GameDataSave.MaxBloodCurNum = Mathf.Clamp ( GameDataSave.MaxBloodCurNum , 0 
			                                           , GameDataSave.MaxBloodMaxNum ) ;
			
			UI_Manage.GetInstance().uiPlayingUICreator.CheckBloodHints();
			
			break ;
		case DropGoodsType.PistolAmmo:
			GameDataSave.PistolBullet += number ;
			GameDataSave.PistolBullet = Mathf.Clamp ( GameDataSave.PistolBullet , 0 
			                                         , GameDataSave.PistolBulletMax ) ;
			if ( GameCtrl.GetInstance() != null )
			{
				GameCtrl.GetInstance().myPlayer.UpdateBullets();
			}
			UI_Manage.GetInstance().uiPlayingUICreator.CheckShootAndReloadButton();
			break ;
		case DropGoodsType.ShotgunAmmo:
			GameDataSave.ShotgunBullet += number ;
			GameDataSave.ShotgunBullet = Mathf.Clamp ( GameDataSave.ShotgunBullet , 0 
			                                          , GameDataSave.ShotgunBulletMax ) ;
			if ( GameCtrl.GetInstance() != null )
			{
				GameCtrl.GetInstance().myPlayer.UpdateBullets();
			}
			UI_Manage.GetInstance().uiPlayingUICreator.CheckShootAndReloadButton();
			break ;
		case DropGoodsType.RifleAmmo:
			GameDataSave.RilfeBullet += number ;
			GameDataSave.RilfeBullet = Mathf.Clamp ( GameDataSave.RilfeBullet , 0 
			                                       , GameDataSave.RilfeBulletMax ) ;
			if ( GameCtrl.GetInstance() != null )
			{
				GameCtrl.GetInstance().myPlayer.UpdateBullets();
			}
			UI_Manage.GetInstance().uiPlayingUICreator.CheckShootAndReloadButton();
			break ;
		case DropGoodsType.DeerSkin:
			GameDataSave.AniSkinDeer += number ;
			GameDataSave.AniSkinDeer = Mathf.Max ( GameDataSave.AniSkinDeer , 0 ) ;
			break ;
		case DropGoodsType.CheetahSkin:
			GameDataSave.AniSkinCheetah += number ;
			GameDataSave.AniSkinCheetah = Mathf.Max ( GameDataSave.AniSkinCheetah , 0 ) ;
			break ;
		case DropGoodsType.BearSkin:
			GameDataSave.AniSkinBeer += number ;
			GameDataSave.AniSkinBeer = Mathf.Max ( GameDataSave.AniSkinBeer , 0 ) ;
			break ;
		case DropGoodsType.WolfSkin:
			GameDataSave.AniSkinWolf += number ;
			GameDataSave.AniSkinWolf = Mathf.Max ( GameDataSave.AniSkinWolf , 0 ) ;
			break ;
		case DropGoodsType.FoxSkin:
			GameDataSave.AniSkinFox += number ;
			GameDataSave.AniSkinFox = Mathf.Max ( GameDataSave.AniSkinFox , 0 ) ;
			break ;
		case DropGoodsType.GunPart1:
			GameDataSave.GunPart1 += number ;
			GameDataSave.GunPart1 = Mathf.Max ( GameDataSave.GunPart1 , 0 ) ;
			break;
		case DropGoodsType.GunPart2:
			GameDataSave.GunPart2 += number ;
			GameDataSave.GunPart2 = Mathf.Max ( GameDataSave.GunPart2 , 0 ) ;
			break;
		case DropGoodsType.GunPart3:
			GameDataSave.GunPart3 += number ;
			GameDataSave.GunPart3 = Mathf.Max ( GameDataSave.GunPart3 , 0 ) ;
			break;
		case DropGoodsType.GunPart4:
			GameDataSave.GunPart4 += number ;
			GameDataSave.GunPart4 = Mathf.Max ( GameDataSave.GunPart4 , 0 ) ;
			break;
		case DropGoodsType.WHISKY:
			AchievementLoader.GetAchievementRealtimeData().collect_whisky_num += 1;
			GameDataSave.CollectableBottle += number ;
			GameDataSave.CollectableBottle = Mathf.Max ( GameDataSave.CollectableBottle , 0 ) ;
			break;
		case DropGoodsType.Gold:
			AudioController.GetInstance().PlaySound( AudioName.get_golds , 1f ) ;
			GameDataSave.AddGold( number ) ;
			GameDataSave.Gold = Mathf.Max ( GameDataSave.Gold , 0 ) ;
			UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();
			break ;
		case DropGoodsType.Diamond :
			AudioController.GetInstance().PlaySound( AudioName.get_diamonds , 1f ) ;
			GameDataSave.AddGem( number ) ;
			GameDataSave.Gem = Mathf.Max ( GameDataSave.Gem , 0 ) ;
			UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();
			break ;
		}
	}
	
	public bool IsMissionKillingEnemyOrAnimal()
	{
		MissionBaseOriData missionBaseOriData = null;
		switch ( GetCurMissionType ( ref missionBaseOriData ) )
		{
		case MissionType.ArriveDes :
			return false ;
		case MissionType.ArriveScene :
			return false ;
		case MissionType.KillEnemy :
			return true ;
		case MissionType.SmallGame :
			return false ;
		case MissionType.FindHorse :
			return false ;
		case MissionType.RideHorseBack :
			return false ;
		case MissionType.BringBootyBack :
			return false ;
		case MissionType.FindNpc :
			MissionFindGoodsOriData missionFindGoodsOriData = MissionFindGoodsLoader.GetMissionFindGoodsOriData ( missionBaseOriData.mission_IDs[ GameDataSave.MissionTypeCurrentIndex ] ) ;
			if ( missionFindGoodsOriData.gameScene == GameSceneCtrl.GetCurrentScene() )
			{
				return missionFindGoodsOriData.hasEnemy ;
			}
			return false ;
		case MissionType.BringNpcBack :
			MissionBringBackOriData missionBringBackOriData = MissionBringBackLoader.GetMissionBringBackOriData ( missionBaseOriData.mission_IDs[ GameDataSave.MissionTypeCurrentIndex ] ) ;
			if ( missionBringBackOriData.hasEnemy )
			{
				if ( MissionKillEnemyLoader.GetMissionKillEnemyOriData ( missionBringBackOriData.kill_enemy_id ).gameScene == GameSceneCtrl.GetCurrentScene() )
				{
					return true ;
				}
			}
			return false ;
		case MissionType.FindGoods :
			MissionFindGoodsOriData missionFindGoodsOriData_1 = MissionFindGoodsLoader.GetMissionFindGoodsOriData ( missionBaseOriData.mission_IDs[ GameDataSave.MissionTypeCurrentIndex ] ) ;
			if ( missionFindGoodsOriData_1.gameScene == GameSceneCtrl.GetCurrentScene() )
			{
				return missionFindGoodsOriData_1.hasEnemy ;
			}
			return false ;
		case MissionType.KillAllPeople :
			return false ;
		}
		return false ;
	}
	
	public void HideNonNpcAndPolice( Player player )
	{
		if ( player == null )
		{
			return ;
		}
		gameCtrl.m_pEnemyFactory.DeletePlayerBase ( player.m_player ) ;	//不再通过管理器来管理那些角色
		player.SetActive ( false ) ;
	}
	public void HideNonNpcAndPolice ()
	{
		for ( int index = 0 ; index < nonTaskNonPerNpcPlayers.Count ; ++ index )
		{
			gameCtrl.m_pEnemyFactory.DeletePlayerBase ( nonTaskNonPerNpcPlayers[ index ].m_player ) ;	//不再通过管理器来管理那些角色
			nonTaskNonPerNpcPlayers[ index ].SetActive ( false ) ;
		}
		for ( int index = 0 ; index < policePlayers.Count ; ++ index )
		{
			gameCtrl.m_pEnemyFactory.DeletePlayerBase ( policePlayers[ index ].m_player ) ;	//不再通过管理器来管理那些角色
			policePlayers[ index ].SetActive ( false ) ;
		}
		for ( int index = 0 ; index < noneMissionAnimalPlayers.Count ; ++ index )
		{
			gameCtrl.m_pEnemyFactory.DeletePlayerBase ( noneMissionAnimalPlayers[ index ].m_player ) ;	//不再通过管理器来管理那些角色
			noneMissionAnimalPlayers[ index ].SetActive ( false ) ;
		}
	}
	public void RecoverNonNpcAndPolice ()
	{
		if ( GameCtrl.GetInstance().m_pEnemyFactory.GetIsHidingPLayer() )
		{
			return ;
		}
		for ( int index = 0 ; index < nonTaskNonPerNpcPlayers.Count ; ++ index )
		{
			if ( gameCtrl.m_pEnemyFactory.ContainPlayerBase ( nonTaskNonPerNpcPlayers[ index ].m_player ) == false )
			{
				gameCtrl.m_pEnemyFactory.RegisterPlayerBase( nonTaskNonPerNpcPlayers[ index ].m_player ) ;
				nonTaskNonPerNpcPlayers[ index ].SetActive ( true ) ;
			}
		}
		for ( int index = 0 ; index < policePlayers.Count ; ++ index )
		{
			if ( gameCtrl.m_pEnemyFactory.ContainPlayerBase ( policePlayers[ index ].m_player ) == false )
			{
				gameCtrl.m_pEnemyFactory.RegisterPlayerBase( policePlayers[ index ].m_player ) ;
				policePlayers[ index ].SetActive ( true ) ;
			}
		}
		for ( int index = 0 ; index < noneMissionAnimalPlayers.Count ; ++ index )
		{
			if ( gameCtrl.m_pEnemyFactory.ContainPlayerBase ( noneMissionAnimalPlayers[ index ].m_player ) == false )
			{
				gameCtrl.m_pEnemyFactory.RegisterPlayerBase( noneMissionAnimalPlayers[ index ].m_player ) ;
				noneMissionAnimalPlayers[ index ].SetActive ( true ) ;
			}
		}
	}
	#endregion
	
	#region Effects
	public void DisableEffect( )
	{
		for ( int index = 0 ; index < listEffects.Count ; ++ index )
		{
			GunParticalEffectsCtrl.GetInstance().HideEffect( listEffects[ index ]  ) ;
		}
	}
	
	public void EnableEffect ()
	{
		for ( int index = 0 ; index < listEffects.Count ; ++ index )
		{
			GunParticalEffectsCtrl.GetInstance().RecoverEffect( listEffects[ index ]  ) ;
		}
	}
	#endregion
	#region Mission Special
	public void ReadGameData()
	{
		if ( GameDataSave.HasSavedSpecialMissionData )
		{
			string strContent = string.Empty ;
			GameDataSave.ReadSpecialMissionData( ref strContent ) ;
			m_dMissionSpecialData = JsonMapper.ToObject<MissionSpecialData>( strContent ) ;
		}
		else 
		{
			m_dMissionSpecialData = new MissionSpecialData();
		}
	}
	
	public void SaveGameData()
	{
		string strContent = JsonMapper.ToJson( m_dMissionSpecialData ) ;
		GameDataSave.SaveSpecialMissionData( ref strContent ) ;
		GameDataSave.HasSavedSpecialMissionData = true ;
	}
	
	public bool CheckSpecialFinished( MissionSpecialType specialMissionType , int para , bool isFailed = false )
	{
		switch ( specialMissionType )
		{
		case MissionSpecialType.HitRate :	//命中率 <百分比>
			if ( m_dMissionSpecialData.HitSumNum > 0 )
			{
				return ((float)m_dMissionSpecialData.HitNum / (float)m_dMissionSpecialData.HitSumNum >= para / 100.0f) ;
			}
			return true ;
		case MissionSpecialType.Headshot :	//爆头次数 <整数>
			return m_dMissionSpecialData.HeadShotNum >= para ;
		case MissionSpecialType.FinishLessThanRound :	//有过几轮，闯关几次（主角死亡会和泳衣） <整数>
			return m_dMissionSpecialData.FinishRoundNum <= para ;
		case MissionSpecialType.GainCoin:	//赏金（框框里的数字，打个比方，22元，那里就是22） <整数>
			return m_dMissionSpecialData.GainCoinNum >= para ;
		case MissionSpecialType.GainGoldMedal:	//得到金牌 <bool类型，true,不传>
			return m_dMissionSpecialData.WinRanking == 1 ;
		case MissionSpecialType.MaxCombineNum:	//最大连击 <整数>
			return m_dMissionSpecialData.MaxComboNum >= para ;
		case MissionSpecialType.FinishMissionOneTime:
			return m_dMissionSpecialData.FinishRoundNum <= 1;
		case MissionSpecialType.FinishMissionInTime:
			if (!isFailed)
			{
				return ((MathfVec.GetNativeSeconds() - m_dMissionSpecialData.StartMissionTimeSeconds) <= para);
			}
			return false;
		case MissionSpecialType.OnlyUsePistolGun:
			return m_dMissionSpecialData.HasUsePistolGun && !m_dMissionSpecialData.HasUseKinife && !m_dMissionSpecialData.HasUseRilfe && !m_dMissionSpecialData.HasUseShotgun;
		case MissionSpecialType.KinfeKillEnemy:
			return m_dMissionSpecialData.KnifeKillEnmiesNum >= para;
		case MissionSpecialType.NoUseBlood:
			return !m_dMissionSpecialData.HasUsedBlood;
		case MissionSpecialType.KillEnemyOneShoot:
			return m_dMissionSpecialData.KillEnemyOneShoot;
		case MissionSpecialType.KillAllEnemyOnHorse:
			return m_dMissionSpecialData.KillEnemyNotOnHorseNum <= 0;
		case MissionSpecialType.OnlyUseShotgun:
			return !m_dMissionSpecialData.HasUsePistolGun && !m_dMissionSpecialData.HasUseKinife && !m_dMissionSpecialData.HasUseRilfe && m_dMissionSpecialData.HasUseShotgun;
		case MissionSpecialType.NoBeHurt:
			return !m_dMissionSpecialData.hasBeHurt ;
		}
		return false;
	}
	#endregion
	public void SkipMission()
	{
		GetInstance().MissionSuccessClear();
	}

	IEnumerator ParseMissionDeley (int nextIndex)
	{
		yield return new WaitForSeconds(waitTime);
		if (nextIndex > GameDataSave.MissionTypeCurrentIndex)
		{
			GameDataSave.MissionTypeCurrentIndex++;
			ParseMission(false);
		}
	}

	IEnumerator DelayShowMissionSuccessWindow(float waitTime)
	{
		UI_Manage.GetInstance().uiPlayingUICreator.DisableMissitonTimeRegulator();
		yield return new WaitForSeconds(waitTime);
		UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_MissionRelate_Show
		                                      , new UIMissionRelatePara(MissionRelateWindows.MissionSuccess,UIWindows.PlayingUI,MissionUnlockType.Main,0));
	}
}

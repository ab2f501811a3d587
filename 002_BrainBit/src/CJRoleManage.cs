/*
 * Keeps one UI preview model for each of five fixed character ids and lets callers switch between
 * them. Init builds a UICharacter for each id, in array order, into a list, an id-keyed dictionary
 * and a list of animators. m_iModelID is the selected index that they share. The move methods wrap
 * it around, the ActiveModel overloads set it, and the show, name and victory-animation methods
 * read it. UICharacter loads the prefab, parents it under the manager, and owns the instance until
 * Release destroys it.
 */
using System.Collections.Generic;
using Random = UnityEngine.Random;
using UnityEngine;
using SEGBase;
using SEGBaseLib;
using JsonFx.Json;

public class CJRoleManage : MonoBehaviour
{
    List<UICharacter> m_lstModel;  // 模型列表
    Dictionary<string, UICharacter> m_dicModel; // 模型库
	public List<UICharacter> pModelList { get {return m_lstModel;} }
	List<Animator> m_lstModelAnim;
    /// <summary>
    /// Index into modelPrefabsName and m_lstModel. It starts at 0, so before any selection the
    /// first id is current.
    /// </summary>
    int m_iModelID;
	
    string[] modelPrefabsName = new string[]{
        "1101",
        "2101",
        "3101",
        "4101",
        "5101"
    };
    public void Init()
    {
        // Init must run before any other member, because every other method uses these
        // collections.
        m_lstModel = new List<UICharacter>();
        m_dicModel = new Dictionary<string, UICharacter>();
		m_lstModelAnim = new List<Animator>();

        int Variablelueeeee = SystemCaller.Instance.VersionType_Function();
        
        for (int i = 0; i < modelPrefabsName.Length; ++i)
        {
            UICharacter p = new UICharacter();
            
            // An animator is added only when loading succeeds. The model itself is added either
            // way, so m_lstModelAnim lines up with model indexes only while every load succeeds.
            if (p.Init(modelPrefabsName[i], this.transform))
			{
                m_lstModelAnim.Add(p.pAnimator);

   

            }
            p.Hide();
            m_lstModel.Add(p);
            // Add throws if an id appears twice in modelPrefabsName.
            m_dicModel.Add(modelPrefabsName[i].ToString() , p);
            InitShadow(modelPrefabsName[i], i);
        }

        // Layer 5 is Unity's built-in UI layer. This sets it on the root object only.
        gameObject.layer = 5;
    }




    public string GetCurrentId()
    {
       // Falls back to the first id when the index is out of range.
       if (m_iModelID < 0 || m_iModelID >= modelPrefabsName.Length)
        {
            return "1101";
        }
        return modelPrefabsName[m_iModelID];
    }



    /// <summary>
    /// Sets the selection as well as returning it. An unknown id returns 0 but leaves m_iModelID
    /// unchanged.
    /// </summary>
    public int GetCurID(string characterId)
    {
        
        for (int i = 0; i < modelPrefabsName.Length; ++i)
        {
            if (characterId == modelPrefabsName[i])
            {
                m_iModelID = i;
                return i;
            }

        }

        return 0;
    }

    public int GetCurID()
    {
        return m_iModelID;
    }

    public string MoveLeft()
    {
        // Moves back with wrap-around: from index 0 with five models it goes to 4. The model is
        // then shown and its id returned.
        m_iModelID--;
        if (m_iModelID < 0)
        {
            m_iModelID = m_lstModel.Count - 1;
        }
        ActiveModel(m_iModelID);
        return modelPrefabsName[m_iModelID];
    }

    public string MoveRight()
    {
        // Moves forward with wrap-around: from index 4 it goes back to 0.
        m_iModelID++;
        if (m_iModelID > m_lstModel.Count - 1)
        {
            m_iModelID = 0;
        }
        ActiveModel(m_iModelID);
        return modelPrefabsName[m_iModelID];
    }

    public void ActiveModel(int _modelID)
    {
        for (int i = 0; i < m_lstModel.Count; ++i)
        {
            m_lstModel[i].Hide();
        }
        
        m_lstModel[_modelID].Show();
    }

    public void ShowCurModel()
    {
        for (int i = 0; i < m_lstModel.Count; ++i)
        {
            m_lstModel[i].Hide();
        }
        m_lstModel[m_iModelID].Show();
    }

    public void ShowAllModel()
    {
        for (int i = 0; i < m_lstModel.Count; ++i)
        {
            m_lstModel[i].Show();
        }
    }

    public void HideAllModel()
    {
        for (int i = 0; i < m_lstModel.Count; ++i)
        {
            m_lstModel[i].Hide();
        }
    }
	
	public void ActiveModel(string _key)
    {
        for (int i = 0; i < m_lstModel.Count; ++i)
        {
            m_lstModel[i].Hide();
        }
		// If _key is not found, the selection keeps its old value, and the dictionary lookup below
		// throws.
		for (int i = 0; i < modelPrefabsName.Length; ++i)
        {
			if((modelPrefabsName[i] == _key))
			{
				m_iModelID = i;
				 break;
			}
		}
        // Resets any rotation left on the model before it is shown.
        m_dicModel[_key].localRotation = Quaternion.identity;
        m_dicModel[_key].Show();
    }

    

    public string GetCurModelName()
    {
        return modelPrefabsName[m_iModelID]; 
    }


    public void PlayVictoryAni()
    {
		// Crossfades into the "Victory" state with zero duration, so the state changes at once.
		m_lstModelAnim[m_iModelID].CrossFadeInFixedTime("Victory", 0f);
        
    }

    public void Destroy()
    {
        OnDestroy();
    }

    /// <summary>
    /// The list and the dictionary hold the same objects, so each model is released twice. The
    /// second call finds its references already null and does nothing.
    /// </summary>
    void OnDestroy()
    {
        for (int i = 0; i < m_lstModel.Count; ++i)
        {
            m_lstModel[i].Release();
        }
        m_lstModel.Clear();
        foreach (KeyValuePair<string, UICharacter> pair in m_dicModel)
        {
            pair.Value.Release();
        }
        m_dicModel.Clear();

        m_lstModelAnim.Clear();
    }

    void InitShadow(string roleName, int index)
    {
    }

    void InitEffect(Transform model)
    {
        GameObject effectRoot = new GameObject("Effect");
        effectRoot.transform.SetParent(model);
        effectRoot.transform.localPosition = Vector3.zero;
        effectRoot.transform.localRotation = Quaternion.identity;
        effectRoot.transform.localScale = Vector3.one;
    }

    public void PlayEffect(string effectName, float hideTime)
    {
    }

    public void ReleseCurRoleEffect()
    {
    }
}


/// <summary>
/// Wraps one instantiated character prefab and passes its transform properties straight through to
/// that instance.
/// </summary>
public class UICharacter
{
    
    const string CHARACTER_PATH = "Prefabs/Characters/{0}_UI";

    GameObject mCharacterObject;//model object

    Animator mAnimator;

    Transform mTransform;

    
    Transform mTransSecondRole;
    Animator  mAniSecondRole;

    Transform mTransParent;

    int mShadownType = 1;


    public UnityEngine.Transform parent
    {
        get { return mCharacterObject.transform.parent; }
        set { mCharacterObject.transform.SetParent(value); }
    }

    public UnityEngine.Vector3 localPosition
    {
        get { return mCharacterObject.transform.localPosition; }
        set { mCharacterObject.transform.localPosition = value; }
    }

    public UnityEngine.Quaternion localRotation
    {
        get { return mCharacterObject.transform.localRotation; }
        set { mCharacterObject.transform.localRotation = value; }
    }

    public UnityEngine.Vector3 localScale
    {
        get { return mCharacterObject.transform.localScale; }
        set { mCharacterObject.transform.localScale = value; }
    }

    public UnityEngine.Animator pAnimator { get { return mAnimator; } }

    public UnityEngine.Transform pTransform { get { return mTransform; } }

    public bool Init( string characterId , Transform parent )
    {
        mTransParent = parent;
        return OnInit(characterId);
    }

    /// <summary>
    /// Loads "Prefabs/Characters/{id}_UI" from Resources (for example, id 2101 gives
    /// "Prefabs/Characters/2101_UI"). It instantiates the prefab and places it under the parent at
    /// local position (0,0,1) with no rotation and unit scale.
    /// </summary>
    protected bool OnInit( string characterId)
    {
        mCharacterObject = GameObject.Instantiate(Resources.Load(string.Format(CHARACTER_PATH, characterId))) as GameObject;
        mCharacterObject.name = characterId + "_UI";

        if (null == mCharacterObject)
        {
            Logger.Error("Missing Object " + string.Format(CHARACTER_PATH, characterId));
            return false;
        }

        mTransform = mCharacterObject.transform;
        mTransform.SetParent(mTransParent);

        mTransform.localPosition = new Vector3(0, 0, 1);
        mTransform.localRotation = Quaternion.identity;
        mTransform.localScale = Vector3.one;

        // The animator is taken from the first child of the prefab root, so each prefab needs at
        // least one child with an Animator.
        mAnimator = mCharacterObject.transform.GetChild(0).GetComponent<Animator>();



        return true;
    }


    public void Show()
    {
        if (null == mCharacterObject)
        {
            return;
        }

        mCharacterObject.SetActive(true);
    }

    public void Hide()
    {
        if (null == mCharacterObject)
        {
            return;
        }
        if (mCharacterObject.activeInHierarchy)
        {
                    
        }
        mCharacterObject.SetActive(false);
    }

    /// <summary>
    /// Destroys the instance and any second-role object, then nulls the references so that later
    /// calls to Show, Hide and Release do nothing.
    /// </summary>
    public void Release()
    {
        if(null != mCharacterObject)
        {
            GameObject.Destroy(mCharacterObject);
            mCharacterObject = null;
        }

        if(null != mTransSecondRole)
        {
            GameObject.Destroy(mTransSecondRole.gameObject);
            mTransSecondRole = null;
        }
    }

}

using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shared base for prop triggers. Init must run before any trigger fires, since goTf_PParent is
/// only set there.
/// </summary>
public class BaseCollider : MonoBehaviour
{
	protected PropType type;
	protected int TypeData;
	protected string BaseData;

	protected Transform goTf_PParent;//建议父物体
	protected List<Vector3> positon_list;//道具位置（只有建议集群类型才使用）
	protected int PropSection;//道具主动获取分段（只对主动隐藏/出现起效）
	/// <summary>
	/// Init the specified atype, data, baseData and propSection.
	/// </summary>
	public virtual void Init (PropType _pType, int _data = 0, string _baseData = "0", int _propSection = 0)
	{
		type = _pType;
		TypeData = _data;
		BaseData = _baseData;
		// The prop root is assumed to sit exactly three levels above this collider; a different
		// prefab depth recycles the wrong object.
		goTf_PParent = transform.parent.parent.parent;
		PropSection = _propSection;

	}
	/// <summary>
	/// Sets the state of the collider.
	/// </summary>
	/// <param name="flag">If set to <c>true</c> flag.</param>
	public virtual void SetColliderState (bool flag)
	{
	}
	/// <summary>
	/// Sets the collider damage.
	/// </summary>
	/// <param name="value">Value.</param>
	public virtual void SetColliderDamage (int value)
	{
	}
	/// <summary>
	/// 设置data参数
	/// </summary>
	/// <param name="typeData">Type data.</param>
	public virtual void SetTypeData(int typeData)
	{
		TypeData = typeData;
	}
	public virtual void ParentDamage (float damage)
	{
	}

	public virtual float ExplosionEnergy ()
	{
		return 0;
	}

	public virtual void RecycleParent ()
	{
		Recycle();
	}


	protected virtual void Recycle()
	{
		if(goTf_PParent!=null)
		{
			// UseMode 1 hands the root back to the section manager's recycling; any other mode
			// only deactivates it, leaving it where it is.
			if(SceneSectionManager.Instance.UseMode==1)
			{
				SceneSectionManager.Instance.PropRecycle(goTf_PParent.gameObject);
			}else
			{
				goTf_PParent.gameObject.SetActive(false);
			}
		}
	}

	protected virtual void SetCollider(bool flag)
	{
		// Looks only under the root's first child for a child named "Collider"; without one the
		// call does nothing, but a null goTf_PParent throws.
		if(null!=goTf_PParent.GetChild(0).Find("Collider"))
		{
			goTf_PParent.GetChild(0).Find("Collider").gameObject.SetActive(flag);
		}
	}
}

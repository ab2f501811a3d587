/*
 * Unity component base offering virtual set-up, tick and exit hooks; only Init(int) stores Id.
 */
using UnityEngine;

public class Entity : MonoBehaviour
{
    public int Id;

    public virtual void Init(int id)
    {
        this.Id = id;
    }

    public virtual void Init(int id, Transform parent)
    {

    }
    public virtual void Execute(float deltaTime)
    {

    }
    public virtual void Exit()
    {

    }
}

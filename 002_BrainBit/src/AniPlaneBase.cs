/*
 * Forwards explosion energy and damage to the PlaneLogic that subclasses create. Recycle, which is
 * empty here, runs when PlaneLogic.Damage returns true.
 */
using UnityEngine;

public class AniPlaneBase : AniBase {
    protected PlaneLogic pLogic;

    public override float ExplosionEnergy() {
        return pLogic.GetExplosionEnergy();
    }

    public override void Damage(float damage) {
        base.Damage(damage);
        if (pLogic.Damage(damage)) {
            Recycle();
        }
    }

    public virtual void Recycle() {

    }
}

namespace Opsive.ThirdPersonController
{
    using UnityEngine;

    public abstract class Destructable : MonoBehaviour
    {
        [SerializeField] private string             m_DamageEvent;          // The name of the event executed on the hit GameObject.
        [SerializeField] private float              m_DamageAmount = 100;   // The amount of damage that should be deducted from the object's health.
        [SerializeField] private float              m_ImpactForce = 5;      // Push the rigidbody in the opposite direction of the collider hit location.
        [SerializeField] private GameObject         m_Explosion;            // The object to play on the explosion.
        [SerializeField] private GameObject         m_Decal;                // The decal object to place on the hit collider.
        [SerializeField] private GameObject         m_Dust;                 // The dust to play on the explosion.

        private GameObject              m_GameObject;       // A cache of the GameObject.
        protected Transform             m_Transform;        // A cache of the transform.
        InventoryBase[] inventoryList;
        /// <summary>
        /// Caches the components.
        /// </summary>
        protected virtual void Awake()
        {
            m_GameObject = gameObject;
            m_Transform = transform;
            // The inventory list is cached once here, so GameManager.Instance must already exist
            // when this Awake runs.
            inventoryList = GameManager.Instance.InventoryManagerRef.GetAllInventoryListInfo();
        }

        /// <summary>
        /// Deals damage to the hit object or explodes, then adds the collision effects.
        /// </summary>
        /// <param name="collisionTransform">The transform that was hit.</param>
        /// <param name="collisionPoint">The point that the collision occurred.</param>
        /// <param name="collisionNormal">The normal of the collider where the collision occured.</param>
        /// <param name="destroy">Should the object be returned to the pool?</param>
        protected virtual void Collide(Transform collisionTransform, Vector3 collisionPoint, Vector3 collisionNormal, bool destroy)
        {
            // An explosion takes precedence: no event, damage or direct force is applied to the
            // hit object.
            if (m_Explosion != null) {
                var explosion = ObjectPool.Spawn(m_Explosion, m_Transform.position, m_Transform.rotation).GetComponent<Explosion>();
                explosion.Explode();
            } else if (collisionTransform != null) {
                if (!string.IsNullOrEmpty(m_DamageEvent)) {
                    // The gun id is cast to an index into the cached inventory list, so ids must
                    // match that list's order.
                    int gunId = (int)GameManager.Instance.InventoryManagerRef.GetPrimaryGunId();
                    // Overwrites the serialized amount with the primary gun's current damage. The
                    // Health damage below uses this same value, and it stays in the field for
                    // later hits.
                    m_DamageAmount = inventoryList[gunId].GunDamageCurrent;
                    EventHandler.ExecuteEvent<float, Vector3, Vector3>(collisionTransform.gameObject, m_DamageEvent, m_DamageAmount, m_Transform.position, m_Transform.forward * -m_ImpactForce);
                }

                // Damage the target.
                Health health;
                // Health is searched up the parent chain, so hitting a child collider damages its
                // owner. The rigidbody is only looked up on the hit transform itself.
                if ((health = collisionTransform.GetComponentInParent<Health>()) != null) {
                    health.Damage(m_DamageAmount, collisionPoint, m_Transform.forward * -m_ImpactForce);
                } else {
                    var rigidbody = collisionTransform.GetComponent<Rigidbody>();
                    // A force of 5 on a projectile facing +Z gives (0, 0, -5) at the hit point.
                    if (m_ImpactForce > 0 && rigidbody != null && !rigidbody.isKinematic) {
                        rigidbody.AddForceAtPosition(m_Transform.forward * -m_ImpactForce, collisionPoint);
                    }
                }
            }

            // Note - this call must occur before the ObjectPool.Destroy() call - the ObjectPool.Destroy() can result in the object being enabled/disabled as it is reused.
            AddCollisionEffects(collisionTransform, collisionPoint, collisionNormal);

            // The projectile are no longer needed.
            if (destroy) {
                ObjectPool.Destroy(m_GameObject);
            } else {
                // A projectile that is not destroyed is handed to ObjectManager instead of the
                // pool.
                ObjectManager.AddObject(gameObject);
            }

            enabled = false;
        }

        /// <summary>
        /// Add any collision decals or adjust the hit sound based on what the projectile hit.
        /// </summary>
        /// <param name="collisionTransform">The transform that was hit.</param>
        /// <param name="collisionPoint">The point that the collision occurred.</param>
        /// <param name="collisionNormal">The normal of the collider where the collision occured.</param>
        private void AddCollisionEffects(Transform collisionTransform, Vector3 collisionPoint, Vector3 collisionNormal)
        {
            // A decal can be placed on a non-kinematic object or a kinematic object that won't move.
            var decalRotation = Quaternion.LookRotation(collisionNormal);
            if (m_Decal != null) {
                // With no hit transform, the decal is added without the layer check.
                if (collisionTransform == null || DecalManager.CanAddDecal(collisionTransform.gameObject.layer)) {
                    // The decal is lifted 0.1 units along the normal so it sits just off the
                    // surface.
                    DecalManager.Add(m_Decal, collisionPoint + collisionNormal * 0.1f, m_Decal.transform.rotation * decalRotation, (collisionTransform == null) ? null : collisionTransform);
                }
            }

            // Add the dust.
            if (m_Dust != null) {
                ObjectPool.Instantiate(m_Dust, collisionPoint, m_Dust.transform.rotation * decalRotation);
            }
        }
    }
}

/*
 * Moves a tutorial bullet each frame along a fixed x/z direction and retires it when its life runs
 * out, when it touches the map's edge or a box, or when it reaches a target. Init places and
 * activates the bullet; Update then advances it and asks Hit whether it reached a target, applying
 * damage through the scene or the HP display. A retired bullet is deactivated and handed back to
 * GuideScene.PutBullet along with its side, ready for another Init.
 */
using FrameBase;
using Protocol;
using UnityEngine;

/// <summary>
/// A tutorial bullet: flies straight for a while; the player's hurts the AI snake's head, the
/// tower and the crystal, the AI's only flashes on the player. Spent, it goes back to the scene.
/// </summary>
public class BulletGuide : MonoBehaviour
{
    public bool mSelfBullet;
    public float mSpeed = 150f;
    public float mLife = 2f;
    public int mDamage = 20;

    private float mDirX;
    private float mDirY;
    private float mTime;

    /// <summary>
    /// Keeps the current height and sets only x and z. mTime is reset so that a reused bullet gets
    /// its full life again.
    /// </summary>
    public void Init(float x, float z, float dirX, float dirY)
    {
        Vector3 p = transform.position;
        p.x = x;
        p.z = z;
        transform.position = p;
        mDirX = dirX;
        mDirY = dirY;
        mTime = 0;
        gameObject.SetActive(true);
    }

    public void AddRigidbody()
    {
        Rigidbody body = gameObject.AddComponent<Rigidbody>();
        body.useGravity = false;
        // Kinematic and free of gravity, so physics never moves the bullet; only Update does.
        body.isKinematic = true;
    }

    private void Update()
    {
        GuideScene scene = GuideScene.Instance;
        if (scene == null)
        {
            return;
        }
        mTime += Time.deltaTime;
        Vector3 p = transform.position;
        p.x += mDirX * mSpeed * Time.deltaTime;
        p.z += mDirY * mSpeed * Time.deltaTime;
        transform.position = p;
        // The checks run in order: life first, then map collision with radius 1, then targets. The
        // first true retires the bullet, so Hit deals damage only while the bullet is alive and
        // inside the map.
        if (mTime > mLife || Singleton<BattleCollisionManager>.Instance.IsCollide(p.x, p.z, 1f) || Hit(scene, p))
        {
            gameObject.SetActive(false);
            scene.PutBullet(this, mSelfBullet);
        }
    }

    private static bool Near(Vector3 a, Vector3 b, float r)
    {
        // Measures distance on the ground plane only; height is ignored.
        a.y = 0;
        b.y = 0;
        return (a - b).magnitude <= r;
    }

    private bool Hit(GuideScene scene, Vector3 p)
    {
        if (!mSelfBullet)
        {
            // Reach is the target's radius plus 2. The AI's bullet only shows damage on the
            // player's HP display.
            if (scene.mSelf != null && scene.mSelf.GetActive() && Near(p, scene.mSelf.mPos, scene.mSelf.GetR() + 2f))
            {
                Singleton<HpHudManager>.Instance.SetGuideHpHud(mDamage, scene.mSelf.mPos);
                return true;
            }
            return false;
        }
        SnakeGuideAI ai = scene.mSnakeAI;
        if (ai != null && ai.GetActive() && Near(p, ai.mPos, ai.GetR() + 2f))
        {
            ai.ToDie();
            return true;
        }
        foreach (System.Collections.Generic.KeyValuePair<string, SelfObject> pair in scene.mAllObject)
        {
            Tower tower = pair.Value.mObj as Tower;
            Crystal crystal = pair.Value.mObj as Crystal;
            Vector3 at;
            if (tower != null)
            {
                at = tower.mBuild.transform.position;
            }
            else
            {
                at = crystal.mBuild.transform.position;
            }
            // A building counts as hit within 15 units.
            if (!Near(p, at, 15f))
            {
                continue;
            }
            // A tower loses HP; a crystal loses shield first and then HP. A building already at 0
            // still stops the bullet but takes no damage.
            if (tower != null && tower.GetHp() > 0)
            {
                scene.UpdateAttribute(pair.Key, mDamage, PsAttributeType.ATTR_HP);
            }
            else if (crystal != null && crystal.GetSheild() > 0)
            {
                scene.UpdateAttribute(pair.Key, mDamage, PsAttributeType.ATTR_SHIELD);
            }
            else if (crystal != null && crystal.GetHp() > 0)
            {
                scene.UpdateAttribute(pair.Key, mDamage, PsAttributeType.ATTR_HP);
            }
            return true;
        }
        return false;
    }
}

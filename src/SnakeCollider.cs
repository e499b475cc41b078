/*
 * Gives a snake a kinematic trigger sphere and sends Unity trigger events on by the other
 * collider's tag. SetSnakeData must run first, since it adds the Rigidbody and SphereCollider and
 * stores the enter and exit callbacks. Enemy buildings toggle a tower's warning effect, and only
 * the player's own snake forwards scene-collider or guide contacts.
 */
using DG.Tweening;
using DG.Tweening.Core;
using Protocol;
using UnityEngine;

public class SnakeCollider : MonoBehaviour
{
    public SnakeBase mData;

    OnTrigger mTriggerEnter;
    OnTrigger mTriggerExit;

    SphereCollider mSphereCollider;
    /// <summary>
    /// The radius is read from mData.GetR(); monsters return early and keep the radius set in
    /// SetSnakeData.
    /// </summary>
    public void SetRadius(float r) {
        if (mData.GetElementType() == PsElementType.MONSTER) {
            return;
        }
        mSphereCollider.radius = mData.GetR();
    }

    public void SetSnakeData(SnakeBase data,OnTrigger enter,OnTrigger exit) {
        mData = data;
        // Unity raises trigger callbacks only when one side has a Rigidbody; kinematic and
        // gravity-free, it is never moved by physics.
        Rigidbody rigbody = gameObject.AddComponent<Rigidbody>();
        rigbody.useGravity = false;
        rigbody.mass = 100000;
        rigbody.isKinematic = true;
        rigbody.collisionDetectionMode = CollisionDetectionMode.Discrete;
        mSphereCollider = gameObject.AddComponent<SphereCollider>();
        if (mData.GetElementType() == PsElementType.MONSTER) {
            // Reduces to GameConfig.SnakeInitR whenever GetR() is nonzero, e.g. R 4 and SnakeInitR
            // 2 give 4 / (4 / 2) = 2, so monster size leaves the collider unchanged.
            mSphereCollider.radius = mData.GetR() / (mData.GetR() / GameConfig.SnakeInitR);
        } else {
            mSphereCollider.radius = data.GetR();
        }
        mTriggerExit = exit;
        mTriggerEnter = enter;
    }

    private void OnTriggerEnter(Collider collision) {
        var tag = collision.tag;
        if (tag.Equals(TextData.Tag_Build)) {
            // The collider's GameObject name is the lookup key; unknown names are ignored.
            SelfObject uObj = FrameBase.Singleton<FactoryGameObject>.Instance.GetSelfObject(collision.gameObject.name);
            if (uObj == null) {
                return;
            }
            Tower tower = uObj.mObj as Tower;
            //相同阵营不请求
            if (tower.mData.camp == mData.GetRoleCamp()) {
                return;
            }
            tower.ShowWraingEffect();
        } else if (tag.Equals(TextData.Tag_Crystal) || tag.Equals(TextData.Tag_Tower) || tag.Equals(TextData.Tag_Boxes) || tag.Equals(TextData.Tag_Bullet)) {
            return;
        } else if (tag.Equals(TextData.Tag_Guide)) {
            if (mData.IsSelf && mTriggerEnter != null) {
                mTriggerEnter(collision);
            }
        } else if (mData.IsSelf&& mTriggerEnter!= null) {
            if (tag.Equals(TextData.Tag_SceneCollider) || tag.Equals(TextData.Tag_ColliderNoSpeed)) {
                mTriggerEnter(collision);
            }
        }
    }

    private void OnTriggerExit(Collider collision) {
        string tag = collision.tag;
        if (tag.Equals(TextData.Tag_Build)) {
            SelfObject uObj = FrameBase.Singleton<FactoryGameObject>.Instance.GetSelfObject(collision.gameObject.name);
            if (uObj == null) {
                return;
            }
            Tower tower = uObj.mObj as Tower;
            // Unlike entering, hiding the warning makes no camp check.
            tower.HidenWraingEffect();
        } else if (tag.Equals(TextData.Tag_Crystal) || tag.Equals(TextData.Tag_Tower) || tag.Equals(TextData.Tag_Boxes) || tag.Equals(TextData.Tag_Bullet)) {
            return;
        } else if (mData.IsSelf&& mTriggerExit != null) {
            if (tag.Equals(TextData.Tag_SceneCollider) || tag.Equals(TextData.Tag_ColliderNoSpeed)) {
                mTriggerExit(collision);
            }
        }
    }
}

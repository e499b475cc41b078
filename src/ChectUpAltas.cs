using FrameBase;
using UnityEngine;

/// <summary>
/// Shows a goods icon: the sprite gets the atlas of the goods type ("GoodsType" + type, in
/// Resources/Prefabs/Atlas) and the goods icon as its sprite.
/// </summary>
public class ChectUpAltas
{
    public static readonly ChectUpAltas Intance = new ChectUpAltas();

    public void GetGoodTypeAltas(string goodsId, UISprite sprite)
    {
        GetGoodTypeAltas(Singleton<GoodsDataManager>.Instance.GetGoodsType(goodsId), sprite, goodsId);
    }

    public void GetGoodTypeAltas(int type, UISprite sprite, string goodsId)
    {
        GameObject atlas = SingletonExtendMono<ResourceManager>.Instance.LoadResources("GoodsType" + type, LoadType.Type_UIAtals, TextData.Asset_Prefab) as GameObject;
        if (atlas != null)
        {
            sprite.atlas = atlas.GetComponent<UIAtlas>();
        }
        sprite.spriteName = Singleton<GoodsDataManager>.Instance.GetGoodsIcon(goodsId);
    }
}

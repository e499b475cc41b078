/*
 * Loads game assets for the rest of the program. It reads asset bundle files under
 * CommonUtil.AssetsPath, retries the same path under CommonUtil.LocalAssetsPath, and falls back to
 * Unity Resources paths. Awake reads the bundle manifest and opens the shader and font bundles;
 * after that, every bundle opened is kept in mNewAssetBundleMap under its file name, and the
 * manifest names the dependency bundles to open before a main bundle. Assets of a fixed set of
 * load types are also cached by file name in mRealLoad, so later requests skip bundle access.
 * Loads come as blocking calls that return the object and as coroutines that report through a
 * callback, with a timed queue feeding instantiate requests to the coroutine path one at a time,
 * while scene methods swap groups of bundles in and out.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

namespace FrameBase
{
    /// <summary>
    /// Singleton component whose coroutines run on this object, so stopping or destroying it also
    /// stops queued and in-flight loads.
    /// </summary>
    public class ResourceManager : SingletonExtendMono<ResourceManager>
    {
        /// <summary>
        /// Open bundles keyed by bundle file name: an AssetHashMap value, a manifest dependency
        /// name, or an id plus TextData.Asset_Budle. AddAssetBundleData never overwrites a key, so
        /// the first AssetBundle stored for a name is the one every later lookup gets. Some loaders
        /// raise an entry's mCount when they find it already open as a dependency.
        /// </summary>
        public Dictionary<string, AssetBundleData> mNewAssetBundleMap = new Dictionary<string, AssetBundleData>();

        private const string AssetBundle_UI_Manifest = "Assetbundle/UI/UI"; //UI总Manifest
        private const string AssetBundle_UI_Path = "Assetbundle/UI/";
        private const string AssetBundle_Data_Manifest = "Assetbundle/Data/clientdata";

        /// <summary>
        /// Bundle file name for each asset type. The same string is the file name under
        /// /Assetbundle/ and the key in mNewAssetBundleMap. The base bundles such as
        /// buildsbase.assetbundle are never returned by GetAssetBundleName; only the scene methods
        /// open them.
        /// </summary>
        public static Dictionary<AssetType, string> AssetHashMap = new Dictionary<AssetType, string>()
        {
            {AssetType.Asset_Shader, "shaderall.assetbundle"},
            {AssetType.Asset_Font, "fontall.assetbundle"},
            {AssetType.Asset_UI, "ui.assetbundle"},
            {AssetType.Asset_Altas, "altasall.assetbundle"},
            {AssetType.Asset_UITex, "textureall.assetbundle"},
            {AssetType.Asset_Build, "builds.assetbundle"},
            {AssetType.Asset_Food, "foods.assetbundle"},
            {AssetType.Asset_FightEffect, "fighteffect.assetbundle"},
            {AssetType.Asset_UnFightEffect, "unfighteffect.assetbundle"},
            {AssetType.Asset_Wings, "wings.assetbundle"},
            {AssetType.Asset_Bullets, "bullets.assetbundle"},
            { AssetType.Asset_Datas, "datas.assetbundle"},
            {AssetType.Asset_Snake, "snakes.assetbundle"},
            {AssetType.Asset_Audio, "audios.assetbundle"},
            {AssetType.Asset_SnakeOtherTex, "snaketex.assetbundle"},
            {AssetType.Asset_BuildsBase, "buildsbase.assetbundle"},
            {AssetType.Asset_BulletsBase, "bulletsbase.assetbundle"},
            {AssetType.Asset_FightEffectBase, "fighteffectbase.assetbundle"},
            {AssetType.Asset_UnFightEffectBase, "unfighteffectbase.assetbundle"},
            {AssetType.Asset_WingsBase, "wingsbase.assetbundle"},
            {AssetType.Asset_FoodBase, "foodsbase.assetbundle"},
            {AssetType.Asset_GuideMusic, "guidemusic.assetbundle"},
        };

        /// <summary>
        /// Set by InitManifest and reset to null by ForceClearAllAssetBundle. While it is null, the
        /// asynchronous loaders go straight to Resources for any bundle not yet registered, and the
        /// blocking loaders open the main bundle without its dependencies.
        /// </summary>
        private AssetBundleManifest _AssetBundleManifest = null;
        /// <summary>
        /// Holds every asset InitShader loaded from the shader bundle; no other method in this
        /// class reads it.
        /// </summary>
        private Object[] shaders;

        /// <summary>
        /// Pending instantiate requests. The LoadEffect coroutine dispatches index 0 and then
        /// removes it through UnLoadEffectItemRecovery.
        /// </summary>
        public List<UnLoadEffectItem> mUnLoadList = new List<UnLoadEffectItem>();
        /// <summary>
        /// Cleared items kept for reuse, so queuing a request does not create a new
        /// UnLoadEffectItem when one is free.
        /// </summary>
        public List<UnLoadEffectItem> mUnLoadListPool = new List<UnLoadEffectItem>();

        /// <summary>
        /// Interval between queue dispatches, created once and reused by every yield of the
        /// dispatch loop.
        /// </summary>
        WaitForSeconds waitFrame = new WaitForSeconds(0.1f);
        /// <summary>
        /// Every load coroutine yields this first, so even a request for an already open bundle
        /// reports back no earlier than the end of the current frame.
        /// </summary>
        WaitForEndOfFrame _waitForEndOfFrame = new WaitForEndOfFrame();

        /// <summary>
        /// Loaded asset objects, not instances, keyed by file name alone and filled only for load
        /// types CheckInMemory accepts. The key leaves out bundle and extension, so two assets with
        /// the same name in different bundles share one entry, and whichever was cached first is
        /// returned for both.
        /// </summary>
        private Dictionary<string, Object> mRealLoad = new Dictionary<string, Object>();

        /// <summary>
        /// The manifest is read first so any load started afterwards can resolve dependencies. The
        /// shader and font bundles are opened next without consulting it. InitShader finds the
        /// shader bundle only if it runs after this.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
            InitManifest();
            LoadGameNeedResources();
        }
        
        /// <summary>
        /// Starts the endless dispatch loop. Each call starts another loop over the same queue, so
        /// two calls would dispatch two items per interval.
        /// </summary>
        public void StartLoadEffect()
        {
            StartCoroutine(LoadEffect());
        }

        IEnumerator LoadEffect()
        {
            while(true)
            {
                int mCount = mUnLoadList.Count;
                
                if(mCount >0)
                {
                    // Only the head is dispatched per interval, so each further waiting item
                    // starts about 0.1 s after the one before it. The load call only starts work
                    // and receives the item's values as arguments, so the item can be recycled
                    // straight after.
                    UnLoadEffectItem mUnLoadItem = mUnLoadList[0];

                    NewLoadResourcesAndInstanceAsync(mUnLoadItem.name, mUnLoadItem.loadType, mUnLoadItem.callback,mUnLoadItem.fileExtend, mUnLoadItem.data);
                    
                    // Has to follow the dispatch, since recovery removes index 0, which is the
                    // item just dispatched.
                    UnLoadEffectItemRecovery(mUnLoadItem);
                }
                
                yield return waitFrame;
            }
            
            
        }
        /// <summary>
        /// Each recovery removes the head, so the loop ends once the queue is empty. The waiting
        /// requests are dropped without their callbacks being called, and their items go back to
        /// the pool.
        /// </summary>
        public void ClearUnloadList()
        {
            while (mUnLoadList.Count > 0)
            {
                UnLoadEffectItemRecovery(mUnLoadList[0]);
            }
        }
        /// <summary>
        /// Clears the item, returns it to the pool and removes index 0 of the queue without
        /// checking that item is that entry, so callers must pass the current head.
        /// </summary>
        public void UnLoadEffectItemRecovery(UnLoadEffectItem item)
        {
            item.Clear();
            mUnLoadListPool.Add(item);
            mUnLoadList.RemoveAt(0);
        }
        /// <summary>
        /// Queues a request directly behind the head, ahead of everything else waiting. Example:
        /// with A, B, C queued, inserting X gives A, X, B, C, so X is dispatched one interval after
        /// A. On an empty queue it becomes the head.
        /// </summary>
        public void LoadEffectInsert(string fileName, LoadType loadType,  LoadResourceAndInstantiateFinish  callback, string fileExtend, params object[] data)
        {
            // Takes the first pooled item when there is one; otherwise a new item is made, which
            // joins the pool only when it is recovered.
            if (mUnLoadListPool.Count > 0)
            {
                UnLoadEffectItem item = mUnLoadListPool[0];

                item.name = fileName;
                item.callback = callback;
                item.fileExtend = fileExtend;
                item.data = data;
                item.loadType = loadType;
                if (mUnLoadList.Count >= 1)
                {
                    mUnLoadList.Insert(1, item);
                }
                else
                {
                    mUnLoadList.Insert(0, item);
                }

                mUnLoadListPool.RemoveAt(0);
            }
            else
            {
                UnLoadEffectItem item = new UnLoadEffectItem();
                item.name = fileName;
                item.callback = callback;
                item.fileExtend = fileExtend;
                item.data = data;
                item.loadType = loadType;
                if (mUnLoadList.Count >= 1)
                {
                    mUnLoadList.Insert(1, item);
                }
                else
                {
                    mUnLoadList.Insert(0, item);
                }
            }
        }
        /// <summary>
        /// Appends a request at the tail, reusing a pooled item when one exists, so it runs after
        /// every request already waiting.
        /// </summary>
        public void LoadEffect(string fileName, LoadType loadType,  LoadResourceAndInstantiateFinish  callback, string fileExtend, params object[] data)
        {
            if (mUnLoadListPool.Count > 0)
            {
                UnLoadEffectItem item = mUnLoadListPool[0];

                item.name = fileName;
                item.callback = callback;
                item.fileExtend = fileExtend;
                item.data = data;
                item.loadType = loadType;
                mUnLoadList.Add(item);

                mUnLoadListPool.RemoveAt(0);
            }
            else
            {
                UnLoadEffectItem item = new UnLoadEffectItem();
                item.name = fileName;
                item.callback = callback;
                item.fileExtend = fileExtend;
                item.data = data;
                item.loadType = loadType;
                mUnLoadList.Add(item);
            }

        }

        /// <summary>
        /// Returns the registered bundle when the name is in the map; otherwise it opens the file
        /// synchronously, first at path, then at path with every occurrence of
        /// CommonUtil.AssetsPath replaced by CommonUtil.LocalAssetsPath. It never registers what it
        /// opens, so callers pass the result to AddAssetBundleData or unload it.
        /// </summary>
        AssetBundle LoadAssetBundle(string path, string assbundleName)
        {
            if (mNewAssetBundleMap.ContainsKey(assbundleName))
            {
                return mNewAssetBundleMap[assbundleName].mAssetBundle;
            }
            else
            {
                if (File.Exists(path))
                {
                    return AssetBundle.LoadFromFile(path);
                }
                else
                {
                    // Example: if AssetsPath is P and LocalAssetsPath is L,
                    // P/Assetbundle/ui.assetbundle becomes L/Assetbundle/ui.assetbundle.
                    path = path.Replace(CommonUtil.AssetsPath, CommonUtil.LocalAssetsPath);
                    try
                    {
                        var ab = AssetBundle.LoadFromFile(path);
                        return ab;
                    }
                    catch (Exception)
                    {
                        // Only a thrown exception is caught here; a null returned by the second
                        // open goes back to the caller as it is.
                        GameDebug.LogError(path + "not found file");
                        return null;
                    }
                }
            }
        }

        /// <summary>
        /// Opens the shader and font bundles and stores them with the constructor form taking true,
        /// not the count form AddAssetBundleData uses. Dictionary.Add throws on a duplicate key, so
        /// this can run only while neither name is registered, as at startup.
        /// </summary>
        public void LoadGameNeedResources()
        {
            AssetBundle mAB = LoadAssetBundle(CommonUtil.AssetsPath + "/Assetbundle/shaderall.assetbundle", AssetHashMap[AssetType.Asset_Shader]);
            if (mAB != null)
            {
                mNewAssetBundleMap.Add(AssetHashMap[AssetType.Asset_Shader], new AssetBundleData(mAB, true));
            }
            
            AssetBundle fontAB = LoadAssetBundle(CommonUtil.AssetsPath + "/Assetbundle/fontall.assetbundle",AssetHashMap[AssetType.Asset_Font]);
            if (fontAB != null)
            {
                mNewAssetBundleMap.Add(AssetHashMap[AssetType.Asset_Font], new AssetBundleData(fontAB, true));
            }
        }
        /// <summary>
        /// Prewarms shader variants. When no shader bundle is registered, it uses the PreloadShader
        /// collection from Resources. Otherwise it first loads every asset of the bundle into
        /// shaders, then warms the bundle's PreloadShader.shadervariants asset. If the collection
        /// is missing, sc is null and WarmUp throws.
        /// </summary>
        public void InitShader()
        {
            if (!mNewAssetBundleMap.ContainsKey(AssetHashMap[AssetType.Asset_Shader]))
            {
                ShaderVariantCollection sc = Resources.Load<ShaderVariantCollection>("Shader/PreloadShader");
                sc.WarmUp();
            }
            else
            {
                shaders = mNewAssetBundleMap[AssetHashMap[AssetType.Asset_Shader]].mAssetBundle.LoadAllAssets();
                ShaderVariantCollection sc = mNewAssetBundleMap[AssetHashMap[AssetType.Asset_Shader]].mAssetBundle.LoadAsset<ShaderVariantCollection>("PreloadShader.shadervariants");
                sc.WarmUp();
            }
        }

        /// <summary>
        /// Returns the text of GongGao.txt from the bundle folder, or of the GongGao text asset in
        /// Resources when that file is absent. Any exception, including a missing Resources asset,
        /// makes it return null.
        /// </summary>
        public string LoadGongGao()
        {
            try
            {
                string path = CommonUtil.AssetsPath + "/Assetbundle/GongGao.txt";
                if (File.Exists(path))
                {
                    FileStream fs = new FileStream(path, FileMode.Open);
                    int length = (int) fs.Length;
                    byte[] buffer = new byte[length];
                    fs.Read(buffer, 0, length);
                    fs.Close();
                    string str = Encoding.UTF8.GetString(buffer);
                    // Turns the two-character sequence backslash n into a real newline and
                    // backslash t into five spaces; a file holding a\nb with a literal backslash
                    // comes back as two lines.
                    str = str.Replace("\\n", "\n");
                    str = str.Replace("\\t", "     ");
                    return str;
                }
                else
                {
                    TextAsset textasset = Resources.Load("GongGao") as TextAsset;
                    string str = textasset.text;
                    str = str.Replace("\\n", "\n");
                    str = str.Replace("\\t", "     ");
                    return str;
                }
            }
            catch (Exception)
            {
                
            }
            finally
            {
                
            }

            return null;
        }

        public delegate void LoadResAndInstantiateOver(GameObject obj, params object[] data);

        /// <summary>
        /// T does not appear in the parameters; it only lets LoadResorcesUIAsync&lt;T&gt; and its
        /// coroutines carry the view type in their signatures.
        /// </summary>
        public delegate void LoadResAndInstantiateOver<T>(GameObject obj, params object[] data);

        public delegate void LoadResOver(Object obj, params object[] data);

        public delegate void LoadResOver<T>(Object obj, params object[] data);
        
        /// <summary>
        /// Callback of the non-instantiating asynchronous loaders. obj is the loaded asset itself,
        /// or null when no source had it.
        /// </summary>
        public delegate void LoadResourceFinish(Object obj,params object[] data);

        /// <summary>
        /// Asynchronously instantiates the UI prefab fileName plus TextData.Asset_Prefab from the
        /// bundle for assetType. A bundle not yet registered is opened synchronously here with its
        /// manifest dependencies and then registered with count 1; if it cannot be opened,
        /// Resources path Prefabs/UI/fileName is used. func runs only when an asset was found, so a
        /// missing prefab produces no callback.
        /// </summary>
        public void LoadResorcesUIAsync<T>(string fileName, AssetType assetType, LoadResAndInstantiateOver<T> func,params object[] data)    where T : BaseViewProxy, new()
        {
            string assBundleName = AssetHashMap[assetType];
            if (mNewAssetBundleMap.ContainsKey(assBundleName)) 
            {
                StartCoroutine(LoadResUI<T>(assetType,mNewAssetBundleMap[assBundleName].mAssetBundle, fileName, func,data));
            }
            else
            {
                if (_AssetBundleManifest != null) 
                {
                    // Dependencies already open get their count raised and the rest are opened and
                    // registered. One that fails to open is skipped without a message, because
                    // AddAssetBundleData ignores null.
                    var cubedepends = _AssetBundleManifest.GetAllDependencies(assBundleName);
                    string dependPath = string.Empty;
                    for (int i = 0; i < cubedepends.Length; i++)
                    {
                        dependPath = CommonUtil.AssetsPath + "/Assetbundle/" + cubedepends[i];
                        if (mNewAssetBundleMap.ContainsKey(cubedepends[i]))
                        {
                            mNewAssetBundleMap[cubedepends[i]].mCount++;
                        }
                        else
                        {
                            AddAssetBundleData(LoadAssetBundle(dependPath, cubedepends[i]), cubedepends[i]);
                        }
                    }
                }
                
                AssetBundle assetbundle = LoadAssetBundle(CommonUtil.AssetsPath + "/Assetbundle/" + assBundleName, assBundleName);
                if (assetbundle != null)
                {
                    StartCoroutine(LoadResUI<T>(assetType,assetbundle,fileName, func,data));

                    AddAssetBundleData(assetbundle, assBundleName);
                }
                else
                {
                    // Reached only when the bundle file could not be opened at either path.
                    string path = "Prefabs/UI/" + fileName;
                    StartCoroutine(LoadUIRes<T>(assetType,path, fileName, func,data));    
                }
            }
        }

        /// <summary>
        /// Registers a bundle with count 1 unless one is already stored under name. In that case
        /// the new AssetBundle is neither stored nor unloaded, and the count stays unchanged. A
        /// null bundle is ignored.
        /// </summary>
        protected void AddAssetBundleData(AssetBundle ab, string name)
        {
            if(ab == null)
                return;

            if (!mNewAssetBundleMap.ContainsKey(name))
            {
                AssetBundleData mData = new AssetBundleData(ab, 1);
                mNewAssetBundleMap.Add(name, mData);
            }
        }

        /// <summary>
        /// Waits for the end of the frame, then loads the prefab asynchronously, polling once per
        /// frame. func receives a new instance, not the asset, and an asset that is not a
        /// GameObject arrives as null through the cast.
        /// </summary>
        IEnumerator LoadResUI<T>(AssetType assetType,AssetBundle assetbundle, string fileName, LoadResAndInstantiateOver<T> func,params object[] data)where T : BaseViewProxy, new()
        {
            yield return _waitForEndOfFrame;
            AssetBundleRequest abr = assetbundle.LoadAssetAsync(fileName + TextData.Asset_Prefab);
            while (!abr.isDone)
            {
                yield return null;
            }

            if (abr.asset != null)
            {
                GameObject obj = Instantiate(abr.asset) as GameObject;
                func(obj,data);
            }
        }
        
        /// <summary>
        /// Resources counterpart of LoadResUI; filePath is relative to a Resources folder and has
        /// no extension.
        /// </summary>
        IEnumerator LoadUIRes<T>(AssetType assetType,string filePath, string fileName, LoadResAndInstantiateOver<T> func,params object[] data)where T : BaseViewProxy, new()
        {
            yield return _waitForEndOfFrame;
            ResourceRequest abr = Resources.LoadAsync(filePath);
            while (!abr.isDone)
            {
                yield return null;
            }

            if (abr.asset != null)
            {
                GameObject obj = Instantiate(abr.asset) as GameObject;
                func(obj,data);
            }
        }

        /// <summary>
        /// Loads the manifest once; later calls do nothing until ForceClearAllAssetBundle resets
        /// it. The manifest comes from the bundle file named Assetbundle, which is unloaded with
        /// false, freeing the bundle while the loaded AssetBundleManifest object stays usable. The
        /// bundle is not registered in the map.
        /// </summary>
        public void InitManifest()
        {
            if (_AssetBundleManifest == null)
            {
                AssetBundle assetbundle = LoadAssetBundle(CommonUtil.AssetsPath + "/Assetbundle/Assetbundle", "Assetbundle");
                if (assetbundle != null)
                {
                    _AssetBundleManifest = assetbundle.LoadAsset("AssetBundleManifest") as AssetBundleManifest;
                    assetbundle.Unload(false);
                }

                if (_AssetBundleManifest == null)
                {
                    GameDebug.Log("配置文件为空");
                }
            }
        }
        
        /// <summary>
        /// Maps a load type and file name to a path under a Resources folder for the fallback
        /// loads. Most types are a folder plus the name, and atlases repeat the name as a
        /// subfolder, so abc gives Prefabs/Atlas/abc/abc. Type_Shader and types without a case
        /// return null.
        /// </summary>
        string GetLoaclResourcesPath(LoadType loadType, string fileName)
        {
            string filePath = null;
            switch (loadType)
            {
                case LoadType.Type_Audio:
                    filePath = "Music/" + fileName;
                    break;
                case LoadType.Type_UIAtals:
                    filePath = "Prefabs/Atlas/" + fileName + "/" + fileName;
                    break;
                case LoadType.Type_Build:
                    filePath = "ScenePrefabs/Build/" + fileName;
                    break;
                case LoadType.Type_Bullet:
                    filePath = "ScenePrefabs/Bullet/" + fileName;
                    break;
                case LoadType.Type_FightEffect:
                    filePath = "Effect/FightEffect/" + fileName;
                    break;
                case LoadType.Type_Font:
                    filePath = "Font/" + fileName;
                    break;
                case LoadType.Type_Food:
                    filePath = "ScenePrefabs/MapResource/" + fileName;
                    break;
                case LoadType.Type_Shader:
                    break;
                case LoadType.Type_SnakeSkin:
                    // Skins are grouped by the part before the first underscore: abc_2 gives
                    // ScenePrefabs/Actor/abc/abc_2, while plain abc gives
                    // ScenePrefabs/Actor/abc/abc.
                    if (fileName.Contains("_"))
                        filePath = "ScenePrefabs/Actor/" + fileName.Split('_')[0] + "/" + fileName;
                    else
                        filePath = "ScenePrefabs/Actor/" + fileName + "/" + fileName;
                    break;
                case LoadType.Type_UI:
                    filePath = "Prefabs/UI/" + fileName;
                    break;
                case LoadType.Type_UnFightEffect:
                    filePath = "Effect/UnFightEffect/" + fileName;
                    break;
                case LoadType.Type_Wings:
                    filePath = "ScenePrefabs/Wings/" + fileName;
                    break;
                case LoadType.Type_Datas:
                    filePath = "Data/" + fileName;
                    break;
                case LoadType.Type_UITex:
                    filePath = "Prefabs/UITexture/" + fileName;
                    break;
                case LoadType.Type_SnakeOtherTex:
                    filePath = "ScenePrefabs/ActorOther/" + fileName;
                    break;
                case LoadType.Type_SnakeSpeedSkin:
                    // Speed skins have no branch for a name without an underscore, so such a name
                    // leaves filePath null.
                    if (fileName.Contains("_"))
                        filePath = "ScenePrefabs/Actor/" + fileName.Split('_')[0] + "/" + fileName;
                    break;
                case LoadType.Type_GuideMusic:
                    filePath = "GuideMusic/" + fileName;
                    break;
            }

            return filePath;
        }
        
        /// <summary>
        /// Picks the bundle for a load type; Type_SnakeSpeedSkin shares snaketex.assetbundle with
        /// Type_SnakeOtherTex. A type without a case returns null, and the callers pass the result
        /// to Dictionary.ContainsKey, which throws ArgumentNullException for null.
        /// </summary>
        protected string GetAssetBundleName(LoadType loadType)
        {
            string abName = null;
            switch (loadType)
            {
                case LoadType.Type_Audio:
                    abName = AssetHashMap[AssetType.Asset_Audio];
                    break;
                case LoadType.Type_Build:
                    abName = AssetHashMap[AssetType.Asset_Build];
                    break;
                case LoadType.Type_Bullet:
                    abName = AssetHashMap[AssetType.Asset_Bullets];
                    break;
                case LoadType.Type_FightEffect:
                    abName = AssetHashMap[AssetType.Asset_FightEffect];
                    break;
                case LoadType.Type_Font:
                    abName = AssetHashMap[AssetType.Asset_Font];
                    break;
                case LoadType.Type_Food:
                    abName = AssetHashMap[AssetType.Asset_Food];
                    break;
                case LoadType.Type_Shader:
                    abName = AssetHashMap[AssetType.Asset_Shader];
                    break;
                case LoadType.Type_SnakeSkin:
                    abName = AssetHashMap[AssetType.Asset_Snake];
                    break;
                case LoadType.Type_UI:
                    abName = AssetHashMap[AssetType.Asset_UI];
                    break;
                case LoadType.Type_UnFightEffect:
                    abName = AssetHashMap[AssetType.Asset_UnFightEffect];
                    break;
                case LoadType.Type_Wings:
                    abName = AssetHashMap[AssetType.Asset_Wings];
                    break;
                case LoadType.Type_Datas:
                    abName = AssetHashMap[AssetType.Asset_Datas];
                    break;
                case LoadType.Type_UITex:
                    abName = AssetHashMap[AssetType.Asset_UITex];
                    break;
                case LoadType.Type_SnakeOtherTex:
                    abName = AssetHashMap[AssetType.Asset_SnakeOtherTex];
                    break;
                case LoadType.Type_SnakeSpeedSkin:
                    abName = AssetHashMap[AssetType.Asset_SnakeOtherTex];
                    break;
                case LoadType.Type_UIAtals:
                    abName = AssetHashMap[AssetType.Asset_Altas];
                    break;
                case LoadType.Type_GuideMusic:
                    abName = AssetHashMap[AssetType.Asset_GuideMusic];
                    break;
            }

            return abName;
        }

        /// <summary>
        /// True for the nine types whose loaded assets are kept in mRealLoad: audio, font, food,
        /// wings, snake skin, fight effect, bullet, build and snake extra texture. Other types,
        /// such as UI, atlases, data, non-fight effects and speed skins, are fetched from their
        /// source on every request.
        /// </summary>
        protected bool CheckInMemory(LoadType loadType)
        {
            if (loadType == LoadType.Type_Audio || loadType == LoadType.Type_Font ||
                loadType == LoadType.Type_Food || loadType == LoadType.Type_Wings || loadType == LoadType.Type_SnakeSkin
                || loadType == LoadType.Type_FightEffect || loadType == LoadType.Type_Bullet
                || loadType == LoadType.Type_Build || loadType == LoadType.Type_SnakeOtherTex)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Asynchronously loads an asset without instantiating it, from a bundle named by the
        /// caller. A cached asset is handed to callback before the method returns. Otherwise a
        /// coroutine uses the registered bundle, or opens the bundle with its dependencies when a
        /// manifest exists, or loads from Resources when none does. With a manifest there is no
        /// Resources fallback.
        /// </summary>
        public void NewLoadResourcesAsync(string bundleName, string fileName, LoadType loadType,
            LoadResourceFinish callback, string fileExtend, params object[] data)
        {
            if (mRealLoad.ContainsKey(fileName))
            {
                callback(mRealLoad[fileName], data);
                return;
            }

            if (mNewAssetBundleMap.ContainsKey(bundleName))
            {
                StartCoroutine(NewLoadRes2(mNewAssetBundleMap[bundleName].mAssetBundle, fileName,
                    fileExtend, CheckInMemory(loadType), callback, data));
            }
            else
            {
                if (_AssetBundleManifest != null)
                {
                    string[] cubedepends = _AssetBundleManifest.GetAllDependencies(bundleName);

                    StartCoroutine(NewLoadRes2(cubedepends, bundleName, fileName,
                        fileExtend, CheckInMemory(loadType), callback, data));
                }
                else
                {
                    // Without a manifest the bundle file is not tried at all, even when it exists.
                    string filePath = GetLoaclResourcesPath(loadType, fileName);
                    StartCoroutine(NewLoadLocalRes2(CheckInMemory(loadType), filePath, fileName, callback, data));
                }
            }
        }

        /// <summary>
        /// Same flow as the overload above, with the bundle chosen by GetAssetBundleName; here
        /// callback may be null on a cache hit.
        /// </summary>
        public void NewLoadResourcesAsync(string fileName, LoadType loadType,
            LoadResourceFinish callback, string fileExtend, params object[] data)
        {
            if (mRealLoad.ContainsKey(fileName))
            {
                if (callback != null)
                {
                    callback(mRealLoad[fileName], data);
                }
                return;
            }

            string bundleName = GetAssetBundleName(loadType);
            if (mNewAssetBundleMap.ContainsKey(bundleName))
            {
                StartCoroutine(NewLoadRes2(mNewAssetBundleMap[bundleName].mAssetBundle, fileName,
                    fileExtend, CheckInMemory(loadType), callback, data));
            }
            else
            {
                if (_AssetBundleManifest != null)
                {
                    string[] cubedepends = _AssetBundleManifest.GetAllDependencies(bundleName);

                    StartCoroutine(NewLoadRes2(cubedepends, bundleName, fileName,
                        fileExtend, CheckInMemory(loadType), callback, data));
                }
                else
                {
                    string filePath = GetLoaclResourcesPath(loadType, fileName);
                    StartCoroutine(NewLoadLocalRes2(CheckInMemory(loadType), filePath, fileName, callback, data));
                }
            }
        }

        /// <summary>
        /// Loads fileName plus fileExtends from an open bundle, polling once per frame. On success
        /// the asset is cached only if inMemory is set and the name is still absent, because
        /// another request for the same name may have cached it while this one waited.
        /// </summary>
        IEnumerator NewLoadRes2(AssetBundle assetbundle, string fileName, string fileExtends, bool inMemory,
            LoadResourceFinish func, params object[] data)
        {
            yield return _waitForEndOfFrame;

            AssetBundleRequest abr = assetbundle.LoadAssetAsync(fileName + fileExtends);

            while (!abr.isDone)
            {
                yield return null;
            }

            Object obj = abr.asset;
            if (obj == null)
            {
                GameDebug.Log(fileName + " is null");
                func(null, data);
            }
            else
            {
                if (inMemory && !mRealLoad.ContainsKey(fileName))
                {
                    mRealLoad.Add(fileName, obj);
                }

                if (func != null)
                {
                    func(obj, data);
                }
            }
        }

        /// <summary>
        /// Resources counterpart of the coroutine above, with the same caching rule.
        /// </summary>
        IEnumerator NewLoadLocalRes2(bool inMemory, string filePath, string fileName, LoadResourceFinish func,
            params object[] data)
        {
            yield return _waitForEndOfFrame;

            ResourceRequest abr = Resources.LoadAsync(filePath);

            while (!abr.isDone)
            {
                yield return null;
            }

            Object obj = abr.asset;
            if (obj == null)
            {
                GameDebug.Log(fileName + " is null");
                func(null, data);
            }
            else
            {
                if (inMemory && !mRealLoad.ContainsKey(fileName))
                {
                    mRealLoad.Add(fileName, obj);
                }

                if (func != null)
                {
                    func(obj, data);
                }
            }
        }

        /// <summary>
        /// Opens missing dependencies synchronously, then the main bundle, then loads the asset
        /// asynchronously. A dependency already registered has its count raised only when it is not
        /// flagged mIsInMemory. An unregistered one is opened from AssetsPath, or from
        /// LocalAssetsPath when the first file is absent, and registered.
        /// </summary>
        IEnumerator NewLoadRes2(string[] cubedepends, string assetBundleName,  string fileName,
            string fileExtends, bool inMemory, LoadResourceFinish func, params object[] data)
        {
            yield return _waitForEndOfFrame;

            AssetBundle curAssetBundle = null;

            for (int i = 0; i < cubedepends.Length; i++)
            {
                string bundleName = cubedepends[i];
                var dependPath = CommonUtil.AssetsPath  + "/Assetbundle/" + bundleName;

                if (mNewAssetBundleMap.ContainsKey(bundleName))
                {
                    if (!mNewAssetBundleMap[bundleName].mIsInMemory)
                    {
                        mNewAssetBundleMap[bundleName].mCount++;
                    }
                }
                else
                {
                    if (File.Exists(dependPath))
                    {
                        curAssetBundle = AssetBundle.LoadFromFile(dependPath);
                        if (curAssetBundle != null)
                        {
                            AddAssetBundleData(curAssetBundle, bundleName);
                        }
                    }
                    else
                    {
                        dependPath = dependPath.Replace(CommonUtil.AssetsPath,CommonUtil.LocalAssetsPath);
                        curAssetBundle = AssetBundle.LoadFromFile(dependPath);
                        if (curAssetBundle != null)
                        {
                            AddAssetBundleData(curAssetBundle, bundleName);
                        }
                    }
                }
            }

            // curAssetBundle may still hold the last dependency opened in the loop, so it is reset
            // here to the registered main bundle or null before deciding whether to open the main
            // bundle.
            if (mNewAssetBundleMap.ContainsKey(assetBundleName))
            {
                curAssetBundle = mNewAssetBundleMap[assetBundleName].mAssetBundle;
            }
            else
            {
                curAssetBundle = null;
            }

            if (curAssetBundle == null)
            {
                // When the file exists under AssetsPath it is opened there; otherwise the path is
                // rewritten to LocalAssetsPath for the check below.
                var dependPath = CommonUtil.AssetsPath +"/Assetbundle/" + assetBundleName; 
                if (File.Exists(dependPath))
                {
                    curAssetBundle = AssetBundle.LoadFromFile(dependPath);
                }
                else
                {
                    dependPath = dependPath.Replace(CommonUtil.AssetsPath,CommonUtil.LocalAssetsPath);
                }

                if (curAssetBundle == null)
                {
                    curAssetBundle = AssetBundle.LoadFromFile(dependPath);
                }

                // The main bundle is registered before its asset is loaded, so requests starting
                // while the load below runs find it in the map.
                if (curAssetBundle != null)
                {
                    AddAssetBundleData(curAssetBundle, assetBundleName);
                }
                else
                {
                    Debug.LogError(assetBundleName + "is null");
                }
            }

            // When the bundle could not be opened, func gets null and nothing is cached.
            if (curAssetBundle == null)
            {
                func(null, data);
                yield break;
            }
            else
            {
                AssetBundleRequest abr = curAssetBundle.LoadAssetAsync(fileName + fileExtends);

                while (!abr.isDone)
                {
                    yield return null;
                }

                Object obj = abr.asset;
                // A null asset is not cached, and func still receives null.
                if (inMemory && obj != null && !mRealLoad.ContainsKey(fileName))
                {
                    mRealLoad.Add(fileName, obj);
                }

                func(obj, data);
            }
        }
        /// <summary>
        /// Snake counterpart of NewLoadResourcesAndInstanceAsync. The bundle name is id plus
        /// TextData.Asset_Budle instead of a load-type bundle, and caching and the Resources path
        /// follow Type_SnakeSkin. A cached asset is instantiated and passed to callback before the
        /// method returns.
        /// </summary>
        public void NewLoadResourcesAndInstanceSnakeAsync(string id,string fileName,  LoadResourceAndInstantiateFinish callback,
            string fileExtend, params object[] data)
        {

            if (mRealLoad.ContainsKey(fileName))
            {
                callback(Instantiate(mRealLoad[fileName]) as GameObject, data);
                return;
            }

            // The cache is still keyed by fileName alone, so the same file name under two ids
            // shares one cached asset.
            string bundleName = id + TextData.Asset_Budle;
            
            if (mNewAssetBundleMap.ContainsKey(bundleName))
            {
                StartCoroutine(NewLoadRes(mNewAssetBundleMap[bundleName].mAssetBundle, fileName,
                    fileExtend, CheckInMemory(LoadType.Type_SnakeSkin), callback, data));
            }
            else
            {
                if (_AssetBundleManifest != null)
                {
                    string[] cubedepends = _AssetBundleManifest.GetAllDependencies(bundleName);

                    StartCoroutine(NewLoadRes(cubedepends, bundleName, fileName,
                        fileExtend, CheckInMemory(LoadType.Type_SnakeSkin), callback, data));
                }
                else
                {
                    string filePath = GetLoaclResourcesPath(LoadType.Type_SnakeSkin, fileName);
                    StartCoroutine(NewLoadLocalRes(CheckInMemory(LoadType.Type_SnakeSkin), filePath, fileName, callback, data));
                }
            }
        }
        /// <summary>
        /// Asynchronously loads and instantiates an asset by load type; this is what the effect
        /// queue dispatches. On a cache hit, a fresh instance of the cached asset goes to callback
        /// at once. Otherwise one of three coroutines runs, chosen as in NewLoadResourcesAsync, and
        /// each hands func a new instance.
        /// </summary>
        public void NewLoadResourcesAndInstanceAsync(string fileName, LoadType loadType, LoadResourceAndInstantiateFinish callback,
            string fileExtend, params object[] data)
        {

            if (mRealLoad.ContainsKey(fileName))
            {
                callback(Instantiate(mRealLoad[fileName]) as GameObject, data);
                return;
            }

            string bundleName = GetAssetBundleName(loadType);
            if (mNewAssetBundleMap.ContainsKey(bundleName))
            {
                StartCoroutine(NewLoadRes(mNewAssetBundleMap[bundleName].mAssetBundle, fileName,
                    fileExtend, CheckInMemory(loadType), callback, data));
            }
            else
            {
                if (_AssetBundleManifest != null)
                {
                    string[] cubedepends = _AssetBundleManifest.GetAllDependencies(bundleName);

                    StartCoroutine(NewLoadRes(cubedepends, bundleName, fileName,
                        fileExtend, CheckInMemory(loadType), callback, data));
                }
                else
                {
                    string filePath = GetLoaclResourcesPath(loadType, fileName);
                    StartCoroutine(NewLoadLocalRes(CheckInMemory(loadType), filePath, fileName, callback, data));
                }
            }
        }

        /// <summary>
        /// Loads from an open bundle and instantiates. The asset, not the instance, goes into
        /// mRealLoad, so later cache hits make new copies. An asset that is not a GameObject
        /// reaches func as null through the cast.
        /// </summary>
        IEnumerator NewLoadRes(AssetBundle assetbundle, string fileName, string fileExtend, bool inMemory,
            LoadResourceAndInstantiateFinish func, params object[] data)
        {
            yield return _waitForEndOfFrame;

            AssetBundleRequest abr = assetbundle.LoadAssetAsync(fileName + fileExtend);

            while (!abr.isDone)
            {
                yield return null;
            }

            Object obj = abr.asset;
            if (obj == null)
            {
                func(null, data);
            }
            else
            {
                if (inMemory && !mRealLoad.ContainsKey(fileName))
                {
                    mRealLoad.Add(fileName, obj);
                }

                GameObject target = Instantiate(obj) as GameObject;
                func(target, data);
            }
        }

        /// <summary>
        /// Resources counterpart of NewLoadRes; a missing asset is logged as an error with only the
        /// file name, and func receives null.
        /// </summary>
        IEnumerator NewLoadLocalRes(bool inMemory, string filePath, string fileName, LoadResourceAndInstantiateFinish func,
            params object[] data)
        {
            yield return _waitForEndOfFrame;

            ResourceRequest abr = Resources.LoadAsync(filePath);

            while (!abr.isDone)
            {
                yield return null;
            }

            Object obj = abr.asset;
            if (obj == null)
            {
                Debug.LogError(fileName);
                func(null, data);
            }
            else
            {
                if (inMemory && !mRealLoad.ContainsKey(fileName))
                {
                    mRealLoad.Add(fileName, obj);
                }

                GameObject target = Instantiate(obj) as GameObject;
                func(target, data);
            }
        }

        /// <summary>
        /// Opens missing dependencies with LoadFromFileAsync, one at a time in manifest order and
        /// yielding every frame until each finishes, so several frames can pass before the main
        /// bundle is touched. A registered dependency has its count raised only when it is not
        /// flagged mIsInMemory.
        /// </summary>
        IEnumerator NewLoadRes(string[] cubedepends, string assetBundleName, string fileName,
            string fileExtend, bool inMemory, LoadResourceAndInstantiateFinish func, params object[] data)
        {
            yield return _waitForEndOfFrame;

            AssetBundleCreateRequest mAssetBundleCreateRequest;

            int index = 0;
            while (index < cubedepends.Length)
            {
                string bundleName = cubedepends[index];
                string dependPath = string.Format("{0}{1}{2}", CommonUtil.AssetsPath, "/Assetbundle/", bundleName);
                if (mNewAssetBundleMap.ContainsKey(bundleName))
                {
                    if (!mNewAssetBundleMap[bundleName].mIsInMemory)
                    {
                        mNewAssetBundleMap[bundleName].mCount++;
                    }
                }
                else
                {
                    if (File.Exists(dependPath))
                    {
                        // The map gains the dependency's entry only after this request completes.
                        mAssetBundleCreateRequest = AssetBundle.LoadFromFileAsync(dependPath);
                        while (!mAssetBundleCreateRequest.isDone)
                        {
                            yield return null;
                        }

                        if (mAssetBundleCreateRequest.assetBundle != null)
                        {
                            AddAssetBundleData(mAssetBundleCreateRequest.assetBundle, bundleName);
                        }
                    }
                    else
                    {
                        dependPath = dependPath.Replace(CommonUtil.AssetsPath, CommonUtil.LocalAssetsPath);

                        mAssetBundleCreateRequest =AssetBundle.LoadFromFileAsync(dependPath);

                        while (!mAssetBundleCreateRequest.isDone)
                        {
                            yield return null;
                        }

                        if (mAssetBundleCreateRequest.assetBundle != null)
                        {
                            AddAssetBundleData(mAssetBundleCreateRequest.assetBundle, bundleName);
                        }
                    }
                }
                index++;
            }

            // The main bundle is opened synchronously and registered only after its asset has been
            // loaded, not before as in NewLoadRes2.
            AssetBundle curAssetBundle = null;
            string mFilePath = string.Format("{0}{1}{2}", CommonUtil.AssetsPath, "/Assetbundle/", assetBundleName);

            if (!mNewAssetBundleMap.ContainsKey(assetBundleName))
            {
                if (File.Exists(mFilePath))
                {
                    curAssetBundle = AssetBundle.LoadFromFile(mFilePath);
                }else
                {
                    mFilePath = mFilePath.Replace(CommonUtil.AssetsPath, CommonUtil.LocalAssetsPath);
                    curAssetBundle = AssetBundle.LoadFromFile(mFilePath);
                }
                
            }
            else
            {
                curAssetBundle = mNewAssetBundleMap[assetBundleName].mAssetBundle;
            }

            // A main bundle that could not be opened at either path ends the request with func
            // receiving null.
            if (curAssetBundle == null)
            {
                Debug.LogError(assetBundleName + " is  null");
                func(null, data);
            }
            else
            {
                AssetBundleRequest abr = curAssetBundle.LoadAssetAsync(fileName + fileExtend);

                while (!abr.isDone)
                {
                    yield return null;
                }

                Object obj = abr.asset;
                // When the asset is missing, an error is logged, the bundle is registered and func
                // receives null, like the other loaders.
                if (obj == null)
                {
                    Debug.LogError(fileName + " is null");
                    AddAssetBundleData(curAssetBundle, assetBundleName);
                    func(null, data);
                }
                else
                {
                    if (inMemory && !mRealLoad.ContainsKey(fileName))
                    {
                        mRealLoad.Add(fileName, obj);
                    }

                    var gameObject = Instantiate(obj) as GameObject;
                    // The main bundle is registered after a successful instantiate, and also above
                    // when it gave no asset.
                    if (curAssetBundle != null)
                    {
                        AddAssetBundleData(curAssetBundle, assetBundleName);
                    }

                    func(gameObject, data);
                }
            }
        }

        /// <summary>
        /// Blocking snake counterpart of LoadResourcesAndInstantiate. The bundle is id plus
        /// TextData.Asset_Budle, and the Resources fallback path is built as for Type_SnakeSkin. It
        /// returns a new instance, or null after logging when no source has the asset.
        /// </summary>
        public GameObject LoadResourcesAndInstantiateSnake(string id, string fileName, string fileExtend)
        {
            if (mRealLoad.ContainsKey(fileName))
            {
                return Instantiate(mRealLoad[fileName]) as GameObject;
            }
            
            AssetBundle curAssetBundle = null;
            Object mMonster = null;

            string bundleName = id + TextData.Asset_Budle;
            
            // A registered bundle is the only source tried; if it lacks the asset there is no
            // Resources fallback and null is returned.
            if (mNewAssetBundleMap.ContainsKey(bundleName))
            { 
                mMonster = mNewAssetBundleMap[bundleName].mAssetBundle.LoadAsset(fileName + fileExtend, typeof(Object));
            }
            else 
            {
                if (_AssetBundleManifest != null)
                {
                    var cubedepends = _AssetBundleManifest.GetAllDependencies(bundleName);
                    string dependPath = string.Empty;
                    for (int i = 0; i < cubedepends.Length; i++)
                    {
                        dependPath = CommonUtil.AssetsPath +"/Assetbundle/"+cubedepends[i];
                        if (mNewAssetBundleMap.ContainsKey(cubedepends[i]))
                        {
                            mNewAssetBundleMap[cubedepends[i]].mCount++;
                        }
                        else
                        {
                            AddAssetBundleData(LoadAssetBundle(dependPath, cubedepends[i]), cubedepends[i]);
                        }
                    }
                }

                curAssetBundle = LoadAssetBundle(CommonUtil.AssetsPath +"/Assetbundle/"+ bundleName, bundleName);
                if (curAssetBundle != null)
                {
                    mMonster = curAssetBundle.LoadAsset(fileName + fileExtend, typeof(Object));
                }

                // Resources is tried when the bundle could not be opened or did not hold the
                // asset.
                if (mMonster == null)
                {
                    mMonster = Resources.Load(GetLoaclResourcesPath(LoadType.Type_SnakeSkin, fileName));
                }
            }

            if (mMonster == null)
            {
                GameDebug.LogError(fileName + " res is null");
                return null;
            }

            // Add cannot meet an existing key, because a cached name already returned at the top
            // and this method runs to its end without yielding.
            if (CheckInMemory(LoadType.Type_SnakeSkin))
            {
                mRealLoad.Add(fileName, mMonster);
            }

            GameObject target = Instantiate(mMonster) as GameObject;
            // A freshly opened main bundle is registered after the instance exists, even when the
            // asset came from Resources because the bundle lacked it. A bundle taken from the map
            // leaves curAssetBundle null and is skipped.
            if (curAssetBundle != null)
            {
                AddAssetBundleData(curAssetBundle, bundleName);
            }

            return target;
        }
        
        /// <summary>
        /// Blocking load-and-instantiate by load type, trying the cache, then a registered bundle,
        /// then dependencies plus main bundle, then Resources. Example: for Type_Wings with an
        /// empty cache, wings.assetbundle and its manifest dependencies are opened, the asset is
        /// loaded and cached, a copy is instantiated, and the bundle is registered.
        /// </summary>
        public GameObject LoadResourcesAndInstantiate( string fileName, LoadType loadType, string fileExtend)
        {
            if (mRealLoad.ContainsKey(fileName))
            {
                return Instantiate(mRealLoad[fileName]) as GameObject;
            }
            
            string bundleName = GetAssetBundleName(loadType);

            Object mMonster = null;

            AssetBundle curAssetBundle = null;
            if (mNewAssetBundleMap.ContainsKey(bundleName) )
            {
                mMonster = mNewAssetBundleMap[bundleName].mAssetBundle.LoadAsset(fileName + fileExtend, typeof(Object));
            }
            else
            {
                if (_AssetBundleManifest != null)
                {
                    var cubedepends = _AssetBundleManifest.GetAllDependencies(bundleName);
                    string dependPath = string.Empty;
                    for (int i = 0; i < cubedepends.Length; i++)
                    {
                        dependPath =CommonUtil.AssetsPath +"/Assetbundle/" +  cubedepends[i];
                        if (mNewAssetBundleMap.ContainsKey(cubedepends[i]))
                        {
                            mNewAssetBundleMap[cubedepends[i]].mCount++;
                        }
                        else
                        {
                            AddAssetBundleData(LoadAssetBundle(dependPath, cubedepends[i]), cubedepends[i]);
                        }
                    }
                }
    
                curAssetBundle = LoadAssetBundle(CommonUtil.AssetsPath +"/Assetbundle/" + bundleName, bundleName);
                if (curAssetBundle != null)
                {
                    mMonster = curAssetBundle.LoadAsset(fileName + fileExtend, typeof(Object));
                }
    
                if (mMonster == null)
                {
                    mMonster = Resources.Load(GetLoaclResourcesPath(loadType, fileName));
                }
            }
            

            if (mMonster == null)
            {
                GameDebug.LogError(fileName + " res is null");
                return null;
            }

            if (CheckInMemory(loadType))
            {
                mRealLoad.Add(fileName, mMonster);
            }

            GameObject target = Instantiate(mMonster) as GameObject;
            if (curAssetBundle != null)
            {
                AddAssetBundleData(curAssetBundle, bundleName);
            }

            return target;
        }
        
        /// <summary>
        /// Blocking load of an asset without instantiating it, from the named bundle and its
        /// dependencies, then Resources. A registered bundle is again the only source tried, and
        /// its result, null included, is returned at once.
        /// </summary>
        public Object LoadResources(string _assetBundleName, string fileName, LoadType loadType, string fileExtend)
        {
            if (mRealLoad.ContainsKey(fileName))
            {
                return mRealLoad[fileName];
            }
            
            Object mMonster = null;
            
            if (mNewAssetBundleMap.ContainsKey(_assetBundleName) )
            {
                mMonster = mNewAssetBundleMap[_assetBundleName].mAssetBundle.LoadAsset(fileName + fileExtend, typeof(Object));
                if (CheckInMemory(loadType) && mMonster != null)
                {
                    mRealLoad.Add(fileName, mMonster);
                }

                return mMonster;
            }

            if (_AssetBundleManifest != null)
            {
                var cubedepends = _AssetBundleManifest.GetAllDependencies(_assetBundleName);
                string dependPath = string.Empty;
                for (int i = 0; i < cubedepends.Length; i++)
                {
                    dependPath = CommonUtil.AssetsPath +"/Assetbundle/" + cubedepends[i];
                    if (mNewAssetBundleMap.ContainsKey(cubedepends[i]))
                    {
                        mNewAssetBundleMap[cubedepends[i]].mCount++;
                    }
                    else
                    {
                        AddAssetBundleData(LoadAssetBundle(dependPath, cubedepends[i]), cubedepends[i]);
                    }
                }
            }

            AssetBundle curAssetBundle = LoadAssetBundle(CommonUtil.AssetsPath +"/Assetbundle/" +_assetBundleName, _assetBundleName);
            if (curAssetBundle != null)
            {
                mMonster = curAssetBundle.LoadAsset(fileName + fileExtend, typeof(Object));
                // A freshly loaded bundle is registered unless it was read for a prefab, except
                // for snake skins. An unregistered bundle is unloaded at once with false, which
                // keeps the loaded asset, so the next call loads it from disk again.
                if(!fileExtend.Equals(TextData.Asset_Prefab) || loadType == LoadType.Type_SnakeSkin)
                {
                    AddAssetBundleData(curAssetBundle, _assetBundleName);
                }
                else
                {
                    curAssetBundle.Unload(false);
                }
            }
            
            // Atlases are loaded with the GameObject type, so only a GameObject at that Resources
            // path is returned; other types accept an asset of any type at the path.
            if (mMonster == null)
            {
                if (loadType == LoadType.Type_UIAtals)
                {
                    mMonster = Resources.Load<GameObject>(GetLoaclResourcesPath(loadType, fileName));
                }
                else
                {
                    mMonster = Resources.Load(GetLoaclResourcesPath(loadType, fileName));    
                }
            }

            // When both sources fail, nothing is cached for fileName, so later calls retry.
            if (CheckInMemory(loadType) && mMonster != null)
            {
                mRealLoad.Add(fileName, mMonster);
            }

            return mMonster;
        }

        /// <summary>
        /// Same as the overload above, with the bundle chosen by load type. Every fresh prefab
        /// bundle is unloaded at once rather than registered, snake skins included.
        /// </summary>
        public Object LoadResources(string fileName, LoadType loadType, string fileExtend)
        {
            if (mRealLoad.ContainsKey(fileName))
            {
                return mRealLoad[fileName];
            }
            
            string bundleName = GetAssetBundleName(loadType);

            Object mMonster = null;

            if (mNewAssetBundleMap.ContainsKey(bundleName) )
            {
                mMonster = mNewAssetBundleMap[bundleName].mAssetBundle.LoadAsset(fileName + fileExtend, typeof(Object));
                if (CheckInMemory(loadType) && mMonster != null)
                {
                    mRealLoad.Add(fileName, mMonster);
                }

                return mMonster;
            }

            if (_AssetBundleManifest != null)
            {
                var cubedepends = _AssetBundleManifest.GetAllDependencies(bundleName);
                string dependPath = string.Empty;
                for (int i = 0; i < cubedepends.Length; i++)
                {
                    dependPath = CommonUtil.AssetsPath +"/Assetbundle/"+ cubedepends[i];
                    if (mNewAssetBundleMap.ContainsKey(cubedepends[i]))
                    {
                        mNewAssetBundleMap[cubedepends[i]].mCount++;
                    }
                    else
                    {
                        AddAssetBundleData(LoadAssetBundle(dependPath, cubedepends[i]), cubedepends[i]);
                    }
                }
            }

            AssetBundle curAssetBundle = LoadAssetBundle(CommonUtil.AssetsPath +"/Assetbundle/" +bundleName, bundleName);
            if (curAssetBundle != null)
            {
                mMonster = curAssetBundle.LoadAsset(fileName + fileExtend, typeof(Object));
                // Unload(false) keeps already loaded assets alive, so mMonster stays usable and
                // can still be cached below.
                if(!fileExtend.Equals(TextData.Asset_Prefab) )
                {
                    AddAssetBundleData(curAssetBundle, bundleName);
                }
                else
                {
                    curAssetBundle.Unload(false);
                }
            }
            
            if (mMonster == null)
            {
                if (loadType == LoadType.Type_UIAtals)
                {
                    mMonster = Resources.Load<GameObject>(GetLoaclResourcesPath(loadType, fileName));
                }
                else
                {
                    mMonster = Resources.Load(GetLoaclResourcesPath(loadType, fileName));    
                }
            }

            if (CheckInMemory(loadType) && mMonster != null)
            {
                mRealLoad.Add(fileName, mMonster);
            }

            return mMonster;
        }

        public void Clear()
        {
        }

        /// <summary>
        /// Plain Resources loads with no bundle lookup and no caching; path is relative to a
        /// Resources folder and has no extension.
        /// </summary>
        public Object LoadRes(string path)
        {
            var obj = Resources.Load(path);
            return obj;
        }

        public T LoadRes<T>(string path) where T : Object
        {
            var obj = Resources.Load<T>(path);
            return obj;
        }
        
        // 手动清除所有缓存的资源
        List<string> ClearList = new List<string>();
        /// <summary>
        /// Unloads every bundle with true, including those flagged mIsInMemory, empties the asset
        /// cache and drops the manifest. After this the asynchronous loaders use only Resources for
        /// unregistered bundles, and the blocking ones skip dependencies until InitManifest runs
        /// again. Only LoadGameNeedResources registers the shader and font bundles again in their
        /// flagged form.
        /// </summary>
        public void ForceClearAllAssetBundle()
        {
            ClearList.Clear();
            mRealLoad.Clear();
            foreach (var item in mNewAssetBundleMap)
            {
                item.Value.UnLoad(true);
                ClearList.Add(item.Key);
            }
            // Keys are collected in the reused ClearList and removed after the loop, because
            // removing from a Dictionary inside its foreach throws InvalidOperationException.
            for (int i = 0, iMax = ClearList.Count; i < iMax; ++i)
            {
                mNewAssetBundleMap.Remove(ClearList[i]);
            }
        
            _AssetBundleManifest = null;
        }

        /// <summary>
        /// Unloads only bundles not marked as kept in memory, so shader and font bundles survive.
        /// The asset cache is emptied, since unloading destroys cached assets.
        /// </summary>
        public void ClearAssetBundle()
        {
            ClearList.Clear();
            mRealLoad.Clear();
            foreach (var item in mNewAssetBundleMap)
            {
                if (!item.Value.mIsInMemory)
                {
                    item.Value.UnLoad(true);
                    ClearList.Add(item.Key);
                }
            }
            
            for (int i = 0, iMax = ClearList.Count; i < iMax; ++i)
            {
                mNewAssetBundleMap.Remove(ClearList[i]);
            }
        }

        /// <summary>
        /// Opens and registers the bundle for an asset type synchronously, without its manifest
        /// dependencies.
        /// </summary>
        public void LoadAssetBundle(AssetType astype)
        {
            string assBundleName = AssetHashMap[astype];
            LoadFightAssetBundle(assBundleName);
        }
        /// <summary>
        /// Does nothing for a name already registered, not even raise its count. A file that cannot
        /// be opened at either path leaves the map unchanged.
        /// </summary>
        public void LoadFightAssetBundle(string name)
        {
            if (mNewAssetBundleMap.ContainsKey(name))
                return;
            string assetsPath = CommonUtil.AssetsPath +"/Assetbundle/" + name;
            AddAssetBundleData(LoadAssetBundle(assetsPath, name), name);
        }

        public void UnLoadAssetBundle(AssetType astype, bool release = false)
        {
            UnLoadAssetBundle(AssetHashMap[astype], release);
        }

        /// <summary>
        /// Removes the entry whatever its count, passing release to its UnLoad; an unregistered
        /// name is ignored. mRealLoad is not touched, so assets cached from the bundle stay in the
        /// cache.
        /// </summary>
        public void UnLoadAssetBundle(string name,bool release = false)
        {
            if(mNewAssetBundleMap.ContainsKey( name))
            {
                mNewAssetBundleMap[name].UnLoad(release);
                mNewAssetBundleMap.Remove(name);
            }
        }
        /// <summary>
        /// Prepares the main scene: opens the UI, UI texture and effect bundles, and drops the
        /// build, wings and food bundles with release left false. Bundles already registered are
        /// left as they are, so the UI and UI texture bundles carry over from the fight scene
        /// without being reopened.
        /// </summary>
        public void LoadMainSceneAssetBundle()
        {
            LoadFightAssetBundle(AssetHashMap[AssetType.Asset_UI]);
            LoadFightAssetBundle(AssetHashMap[AssetType.Asset_UITex]);

            LoadFightAssetBundle(AssetHashMap[AssetType.Asset_UnFightEffectBase]);
            LoadFightAssetBundle(AssetHashMap[AssetType.Asset_UnFightEffect]);
            LoadFightAssetBundle(AssetHashMap[AssetType.Asset_FightEffect]);

            UnLoadAssetBundle(AssetHashMap[AssetType.Asset_Build]);
            UnLoadAssetBundle(AssetHashMap[AssetType.Asset_Wings]);
            UnLoadAssetBundle(AssetHashMap[AssetType.Asset_Food]);

        }   

        /// <summary>
        /// Prepares the fight scene: opens the UI, UI texture, food and wings bundles together with
        /// the fight effect, food and wings base bundles, and drops both non-fight effect bundles.
        /// Like the main scene method, it opens bundles by name only and never consults the
        /// manifest.
        /// </summary>
        public void LoadFightSceneAssetBundle()
        {
            LoadFightAssetBundle(AssetHashMap[AssetType.Asset_UI]);
            LoadFightAssetBundle(AssetHashMap[AssetType.Asset_FightEffectBase]);
            LoadFightAssetBundle(AssetHashMap[AssetType.Asset_FoodBase]);
            LoadFightAssetBundle(AssetHashMap[AssetType.Asset_Food]);
            LoadFightAssetBundle(AssetHashMap[AssetType.Asset_Wings]);
            LoadFightAssetBundle(AssetHashMap[AssetType.Asset_WingsBase]);
            LoadFightAssetBundle(AssetHashMap[AssetType.Asset_UITex]);

            UnLoadAssetBundle(AssetHashMap[AssetType.Asset_UnFightEffectBase]);
            UnLoadAssetBundle(AssetHashMap[AssetType.Asset_UnFightEffect]);
        }

        
    }
}

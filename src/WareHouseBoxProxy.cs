/*
 * Runs the warehouse window: eight WareHouseBoxPreProxy slots, up to three key counters and the
 * diamond label. OnOpen sets how many slots are usable from the charge info: 6, or 7 with a month
 * card, or 8 with a long-term card. ReceiveBagKeyBox then rebuilds everything: SetKey fills the
 * key icons, SortBox orders the bag's boxes into BagBoxInfo, and each unit of each box fills one
 * slot until the usable count is reached. The slots left over are shown empty or locked. The same
 * rebuild runs on the box-close and transmit-box events, and OnClose or OnDestroy removes the
 * listeners and closes every slot.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Protocol;
using UnityEngine;
using FrameBase;

    public class WareHouseBoxProxy : BaseViewProxy
    {
        private WareHouseBoxView mWareHouseBoxView;

        /// <summary>
        /// Set in OnInit and cleared in OnDestroy, so it is null whenever no window is alive.
        /// </summary>
        public static  WareHouseBoxProxy Instance;

        /// <summary>
        /// Always eight entries, indexed the same way as _item0.._item7. Slots 6 and 7 are the ones
        /// that can be locked.
        /// </summary>
        private WareHouseBoxPreProxy[] mwarepres;

        //背包里其他类的物品
        List<PsGoodsInfo> Baggoods = new List<PsGoodsInfo>();
        //箱子
        List<PsGoodsInfo> BagBoxInfo = new List<PsGoodsInfo>();
        //判断是不是会员
        private bool isMonthUser;
        private bool isLongUser;
        //显示箱子的数量
        private int BoxUp=6;

        /// <summary>
        /// Set by SortBox when any box in the bag has a positive openTime.
        /// </summary>
        public bool HaveOpenBox=false;
        /// <summary>
        /// Lets the OnOpen call made from OnInit register listeners and play tweens even though the
        /// view may already report itself open.
        /// </summary>
        private bool isFirst = true;

        public WareHouseBoxProxy():base()
        {
            
        }

        #region 初始化
        public override void OnInit(GameObject obj)
        {
            mView = new WareHouseBoxView(obj);
            mWareHouseBoxView = mView as WareHouseBoxView;
            float pre = SingletonExtendMono<UIManager>.Instance.GetScalePre();
            // Sizes the background to the screen times the UI scale factor, rounded up. For
            // example, a width of 1920 with a factor of 0.5 gives 960.
            mWareHouseBoxView._bg.height = Mathf.CeilToInt(Screen.height * pre);
            mWareHouseBoxView._bg.width = Mathf.CeilToInt(Screen.width * pre);
            mWareHouseBoxView._bg.transform.localScale = Vector3.one;
            UIEventListener.Get(mWareHouseBoxView._exitw).onClick = OnClickExit;
            UIEventListener.Get(mWareHouseBoxView._adddia).onClick = OnClickDia;
            // The slots are created and initialised here. Each one's OnInit loads its own effect.
            mwarepres = new WareHouseBoxPreProxy[8];
            OninitItem(mWareHouseBoxView._item0, 0);
            OninitItem(mWareHouseBoxView._item1, 1);
            OninitItem(mWareHouseBoxView._item2, 2);
            OninitItem(mWareHouseBoxView._item3, 3);
            OninitItem(mWareHouseBoxView._item4, 4);
            OninitItem(mWareHouseBoxView._item5, 5);
            OninitItem(mWareHouseBoxView._item6, 6);
            OninitItem(mWareHouseBoxView._item7, 7);

            Baggoods = GlobalBagManager.BagOther;

            // When the slide-in tween finishes, OpenOver may advance the guide.
            mWareHouseBoxView._twenPos.AddOnFinished(OpenOver);


            isFirst = true;
            Instance = this;
            OnOpen();
        }

        private void OpenOver()
        {
            // Advances the guide only if it exists and is at step 6 of its OpenBox sequence.
            if (GuideProxy.Instance != null && GuideProxy.Instance.GuideCheckStep(GuideType.OpenBox, 6))
            {
                GuideProxy.Instance.NextStep();
            }
        }
        private void OnClickDia(GameObject go)
        {
            SingletonExtendMono<UIManager>.Instance.ShowUI<PayPanelProxy>(UI_SkinID.UI_PayPanel, 
                UIAnchorType.Center, false, true, null);

        }

        private void OnClickExit(GameObject go)
        {
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_WareHouseBox);
        }

        private void OninitItem(GameObject go, int index)
        {
            // Each slot proxy wraps an existing child object of this view, not a separate window.
            WareHouseBoxPreProxy ware = new WareHouseBoxPreProxy();
            ware.OnInit(go);           
            mwarepres[index] = ware;
        }
        #endregion

        #region 显示数量

        public override void OnOpen()
        {

            // Reset on every open so that losing a card drops the slot count back. A long-term
            // card wins over a month card, because its check comes second.
            BoxUp = 6;

            isLongUser = false;
            isMonthUser = false;

            if (GlobalMessageHandler.ChargeInfoInit == null)
            {
                //月卡    长期会员卡检查
                BoxUp = 6;

            }
            else
            {
                if (GlobalMessageHandler.ChargeInfoInit.monthEndTime != 0)
                {
                    isMonthUser = true;
                    BoxUp = 7;
                }
                if (GlobalMessageHandler.ChargeInfoInit.longBeginTime != 0)
                {
                    isLongUser = true;
                    BoxUp = 8;
                }
            }
            mWareHouseBoxView._diamond.text = Singleton<PlayerInfoManager>.Instance.Diamond + string.Empty;
            // Refreshes on every call, including repeated opens that return early below.
            ReceiveBagKeyBox();

            if (isFirst)
            {
                isFirst = false;
            }
            else
            {
                // A later open while the view is already open only refreshes data. This stops the
                // listeners from being added twice.
                if (mWareHouseBoxView.IsOpen())
                {
                    return;
                }
            }

            Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_UpdateMoneyDiamond, UpdateMoneyDiamond);
            Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_BoxCloseUpData, BoxCloseUpData);
            Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_TransmitBox, UpDataBox);
            
            
            // Replays the slide and fade from their start on each real open.
            mWareHouseBoxView._twenPos.ResetToBeginning();
            mWareHouseBoxView._twenPos.PlayForward();
            mWareHouseBoxView._bgtween.ResetToBeginning();
            mWareHouseBoxView._bgtween.PlayForward();
            base.OnOpen();
        }

        void UpdateMoneyDiamond(System.Object obj)
        {
            mWareHouseBoxView._diamond.text = Singleton<PlayerInfoManager>.Instance.Diamond + string.Empty;
        }
        private void UpDataBox(System.Object obj)
        {
            ReceiveBagKeyBox();
        }

        private void BoxCloseUpData(System.Object obj)
        {
            ReceiveBagKeyBox();
        }
        #endregion

        #region 刷新数据
        //查找背包数量
        private int GetGoodCount(string id)
        {
            // Adds up goodsCount over every bag entry with this id, so split stacks are totalled.
            // An id not in the bag gives 0.
            int Maxlength = Baggoods.Count;
            int CountI = 0;
            for (int i = 0; i < Maxlength; i++)
            {
                if (Baggoods[i].goodsId == id)
                {
                    CountI += Baggoods[i].goodsCount;
                }
            }
            return CountI;
        }

        //判断图片
        private void SetKey()
        {


            // Type 10 goods from the goods table, not from the bag. So a key the player lacks
            // still shows a count of 0.
            int keycounter = Singleton<GoodsDataManager>.Instance.GetAllTypeGoods(10).Count;
            if (keycounter<4)
            {
                List<Goods> props = Singleton<GoodsDataManager>.Instance.GetAllTypeGoods(10);
                Goods good=null;
                //判断钥匙  以使数量永远显示3个
                if (keycounter == 1)
                {
                    mWareHouseBoxView._key1.gameObject.SetActive(true);
                    mWareHouseBoxView._key2.gameObject.SetActive(false);
                    mWareHouseBoxView._key3.gameObject.SetActive(false);
                    good = props[0];
                    mWareHouseBoxView._key1.spriteName = good.Icon;
                    mWareHouseBoxView._key1value.text = GetGoodCount(good.id)+ string.Empty;
                    return;
                }
                else if (keycounter == 2)
                {
                    mWareHouseBoxView._key1.gameObject.SetActive(true);
                    mWareHouseBoxView._key2.gameObject.SetActive(true);
                    mWareHouseBoxView._key3.gameObject.SetActive(false);
                    good = props[0];
                    mWareHouseBoxView._key1.spriteName = good.Icon;
                    mWareHouseBoxView._key1value.text = GetGoodCount(good.id) + string.Empty;
                    good = props[1];
                    mWareHouseBoxView._key2.spriteName = good.Icon;
                    mWareHouseBoxView._key2value.text = GetGoodCount(good.id) + string.Empty;
                    return;
                }
                else if (keycounter == 3)
                {
                    mWareHouseBoxView._key1.gameObject.SetActive(true);
                    mWareHouseBoxView._key2.gameObject.SetActive(true);
                    mWareHouseBoxView._key3.gameObject.SetActive(true);
                    good = props[0];
                    mWareHouseBoxView._key1.spriteName = good.Icon;
                    mWareHouseBoxView._key1value.text = GetGoodCount(good.id) + string.Empty;
                    good = props[1];
                    mWareHouseBoxView._key2.spriteName = good.Icon;
                    mWareHouseBoxView._key2value.text = GetGoodCount(good.id) + string.Empty;
                    good = props[2];
                    mWareHouseBoxView._key3.spriteName = good.Icon;
                    mWareHouseBoxView._key3value.text = GetGoodCount(good.id) + string.Empty;
                    return;
                }
                else
                {
                    // With no key types defined, all three key icons are hidden.
                    mWareHouseBoxView._key1.gameObject.SetActive(false);
                    mWareHouseBoxView._key2.gameObject.SetActive(false);
                    mWareHouseBoxView._key3.gameObject.SetActive(false);
                    return;
                }
                
            }
            else
            {
                // With four or more key types, only the first three in table order are shown.
                List<Goods> props = Singleton<GoodsDataManager>.Instance.GetAllTypeGoods(10);
                Goods good;
                //判断钥匙  以使数量永远显示3个
                mWareHouseBoxView._key1.gameObject.SetActive(true);
                mWareHouseBoxView._key2.gameObject.SetActive(true);
                mWareHouseBoxView._key3.gameObject.SetActive(true);
                good = props[0];
                mWareHouseBoxView._key1.spriteName = good.Icon;
                mWareHouseBoxView._key1value.text = GetGoodCount(good.id) + string.Empty;
                good = props[1];
                mWareHouseBoxView._key2.spriteName = good.Icon;
                mWareHouseBoxView._key2value.text = GetGoodCount(good.id) + string.Empty;
                good = props[2];
                mWareHouseBoxView._key3.spriteName = good.Icon;
                mWareHouseBoxView._key3value.text = GetGoodCount(good.id) + string.Empty;
                return;
            }

        }

        //排序箱子
        private void SortBox()
        {
            // Appends to BagBoxInfo without clearing it; ReceiveBagKeyBox clears it first. Only
            // type-5 goods are taken: first those opening (openTime > 0), then idle ones of
            // rareLevel 3, then 5, then 4. Idle boxes of any other rareLevel are not listed.
            HaveOpenBox = false;
            int leg = Baggoods.Count;
            Goods thisgood;          
            for(int i=0;i<leg;i++)
            {
                thisgood = Singleton<GoodsDataManager>.Instance.GetGoodsID(Baggoods[i].goodsId);
                if(thisgood.type==5 && Baggoods[i].openTime>0)
                {
                    BagBoxInfo.Add(Baggoods[i]);
                    HaveOpenBox=true;    
                }
            }
            for (int i = 0; i < leg; i++)
            {
                thisgood = Singleton<GoodsDataManager>.Instance.GetGoodsID(Baggoods[i].goodsId);
                if (thisgood.type == 5 && thisgood.rareLevel==3 && Baggoods[i].openTime==0)
                {
                    BagBoxInfo.Add(Baggoods[i]);                  
                }           
            }

            for (int i = 0; i < leg; i++)
            {
                thisgood = Singleton<GoodsDataManager>.Instance.GetGoodsID(Baggoods[i].goodsId);
                if (thisgood.type == 5 && thisgood.rareLevel == 5 && Baggoods[i].openTime == 0)
                {
                    BagBoxInfo.Add(Baggoods[i]);
                }
            }

            for (int i = 0; i < leg; i++)
            {
                thisgood = Singleton<GoodsDataManager>.Instance.GetGoodsID(Baggoods[i].goodsId);
                if (thisgood.type == 5 && thisgood.rareLevel == 4 && Baggoods[i].openTime == 0)
                {
                    BagBoxInfo.Add(Baggoods[i]);
                }
            }
        }
        
        //整理箱子
        private void ReceiveBagKeyBox()
        {
            // Clears the list before SortBox appends to it, so boxes are not repeated across
            // refreshes.
            if (BagBoxInfo != null)
            {
                BagBoxInfo.Clear();
            }
            SetKey();

            SortBox();
            int leg = BagBoxInfo.Count;
            int num=0;
            
            for(int i=0;i<leg;i++)
            {
                // Each unit of a stack takes its own slot. For example, with 6 usable slots and
                // stacks of 2 and 5, the first stack fills slots 0-1 and the second fills slots
                // 2-5. The last unit of the second stack gets no slot.
                for (int index = 0; index < BagBoxInfo[i].goodsCount; index++)
                {
                    if (num<BoxUp)
                    {
                        // OnOpen runs on each slot before its state is set again.
                        mwarepres[num].OnOpen(); mwarepres[num].SetData(BagBoxInfo[i]);
                    }
                    num++;
                    //超出排版数量
                    if (num >= BoxUp)
                    {
                        break;
                    }
                }              
                if (num >= BoxUp)
                {                   
                    break;
                }
            }                  
            // num stops at BoxUp because of the breaks above, so this branch always runs.
            if(num<=BoxUp)
            {
                //补齐空位
                for(int i=num;i<BoxUp;i++)
                {
                    // Fills the unused usable slots as empty boxes.
                    mwarepres[i].OnOpen(); mwarepres[i].NullBox();
                }
                //补齐 月卡 长期卡锁
                for(int i=BoxUp;i<mwarepres.Length;i++)
                {
                    //没有会员卡的
                    if (!isMonthUser && !isLongUser)
                    {
                        // With no card, BoxUp is 6, so slot 6 shows the month lock and slot 7 the
                        // long-term lock.
                        if(i==6)
                        {mwarepres[i].OnOpen();mwarepres[i].MonthLockBox();}
                        else if(i==7)
                        {mwarepres[i].OnOpen();mwarepres[i].LongLockBox();}
                    }
                    //有月卡的
                    else if (isMonthUser && !isLongUser)
                    {
                        // With only a month card, BoxUp is 7, so just slot 7 is left and gets the
                        // long-term lock.
                        mwarepres[i].OnOpen(); mwarepres[i].LongLockBox();
                    }
                    //有长期卡的
                    else if (!isMonthUser && isLongUser)
                    {
                        // With a long-term card BoxUp is 8, so this lock loop never runs.
                        mwarepres[i].OnOpen(); mwarepres[i].MonthLockBox();
                    }
                   
                }
            }
            

        }

        #endregion



        public override void OnClose()
        {
            // Removes the same three listeners that OnOpen adds.
            Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_TransmitBox, UpDataBox);
            Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_BoxCloseUpData, BoxCloseUpData);
            Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_UpdateMoneyDiamond, UpdateMoneyDiamond);
            int length = mwarepres.Length;
            for (int i = 0; i < length; i++)
            {
                // Closing each slot also removes its countdown event.
                mwarepres[i].OnClose();
            }
            base.OnClose();
        }


        public override void OnDestroy()
        {
            // Closes first so the listeners and slot timers are gone before the slots are
            // destroyed.
            OnClose();
            int length = mwarepres.Length;
            for (int i = 0; i < length; i++)
            {
                mwarepres[i].OnDestroy();
                mwarepres[i] = null;
            }
            mwarepres = null;
            base.OnDestroy();
            mWareHouseBoxView = null;
            // Cleared last, so other code testing Instance sees null once the window is gone.
            Instance = null;
        }

    }

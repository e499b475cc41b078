/*
 * Holds the lottery table parsed from JSON and works out draw counts from it. GetctrlNum reads a
 * row's six ctrlNum thresholds, plus its ctrlCycle through GetNum. It then reports how many draws
 * remain until the next threshold, or until the next cycle boundary once the last threshold has
 * passed. The other getters return single fields, and cost and ctrlCycle are parsed as ints.
 */
using System.Collections.Generic;

/// <summary>
/// 抽奖表
/// </summary>
[System.Serializable]
public class Lottery
{
    public string id;//ID
    public float type;//货币类型  Coin = 200035,
    public string currency;//货币类型
    public string cost;//消耗单价
    public string item;
    public string itemCost;
    public string normDrop;
    public string spclDrop;
    public string ctrlCycle;//循环周期
    public string ctrlNormDrop;//周期内产出的平A奖励
    public string ctrlSpclDrop;//周期内产出的钻石奖励
    public string ctrlNum1;
    public string ctrlDrop1;
    public string ctrlDropExtra1;
    public string ctrlNum2;
    public string ctrlDrop2;
    public string ctrlDropExtra2;
    public string ctrlNum3;
    public string ctrlDrop3;
    public string ctrlDropExtra3;
    public string ctrlNum4;
    public string ctrlDrop4;
    public string ctrlDropExtra4;
    public string ctrlNum5;
    public string ctrlDrop5;
    public string ctrlDropExtra5;
    public string ctrlNum6;
    public string ctrlDrop6;
    public string ctrlDropExtra6;
}
/// <summary>
/// 抽奖管理器
/// </summary>
public class LotteryManager : FrameBase.Singleton<LotteryManager>, IJsonData
{
    public List<Lottery> mDatas;
    public void InitData(string text)
    {
        mDatas = LitJson.JsonMapper.ToObject<List<Lottery>>(text);
    }

    /// <summary>
    /// 获取剩余回合数
    /// </summary>
    /// <param name="id"></param>
    /// <param name="Curr"></param>
    /// <returns></returns>
    public int GetctrlNum(string id, int Curr)
    {
        // numarr holds the six thresholds, read in ascending order of their columns. The loop does
        // not stop at a match, so if the id repeats, the last matching row wins, and if no row
        // matches, all six stay 0.
        int[] numarr = new int[6];
        int length = mDatas.Count;
        // Value is the cycle length used once Curr reaches numarr[5], where it serves as the
        // modulus, so it must be nonzero by then.
        int Value = GetNum(id);
        for (int i = 0; i < length; i++)
        {
            if (mDatas[i].id == id)
            {
                // int.Parse throws FormatException when a threshold is not an integer string.
                numarr[0] = int.Parse(mDatas[i].ctrlNum1);
                numarr[1] = int.Parse(mDatas[i].ctrlNum2);
                numarr[2] = int.Parse(mDatas[i].ctrlNum3);
                numarr[3] = int.Parse(mDatas[i].ctrlNum4);
                numarr[4] = int.Parse(mDatas[i].ctrlNum5);
                numarr[5] = int.Parse(mDatas[i].ctrlNum6);
            }
        }
        if (Curr < numarr[0])
        {

            // Before the first threshold the count runs down to it: with thresholds
            // 5,10,20,30,40,50, Curr 0 gives 5 and Curr 3 gives (5-3)%5 = 2.
            if (Curr == 0)
                return numarr[0];
            else
                return (numarr[0] - Curr) % numarr[0];

        }
        else if (Curr >= numarr[0] && Curr < numarr[1])
        {
            // Between thresholds the count runs down to the next one, so Curr 7 gives
            // (10-7)%(10-5) = 3. When Curr equals a threshold, such as 5, the result is (10-5)%5 =
            // 0.
            return (numarr[1] - Curr) % (numarr[1] - numarr[0]);
        }
        else if (Curr >= numarr[1] && Curr < numarr[2])
        {
            return (numarr[2] - Curr) % (numarr[2] - numarr[1]);
        }
        else if (Curr >= numarr[2] && Curr < numarr[3])
        {
            return (numarr[3] - Curr) % (numarr[3] - numarr[2]);
        }
        else if (Curr >= numarr[3] && Curr < numarr[4])
        {
            return (numarr[4] - Curr) % (numarr[4] - numarr[3]);
        }
        else if (Curr >= numarr[4] && Curr < numarr[5])
        {
            return (numarr[5] - Curr) % (numarr[5] - numarr[4]);
        }
        //依然该价钱。
        else if ((Curr - numarr[5]) % Value == 0)
        {
            // Past the last threshold the count repeats every Value draws: with Value 10, Curr 50
            // or 60 gives 0, and Curr 53 gives 10 - 3 = 7.
            return 0;
        }
        else
        {
            //当前价钱。
            return Value - (Curr - numarr[5]) % Value;
        }
    }

    /// <summary>
    /// 封装给界面专用。要更新的价钱条数
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public int GetNum(string id)
    {
        int length = mDatas.Count;
        for (int i = 0; i < length; i++)
        {
            if (mDatas[i].id == id)
            {
                // ctrlCycle is stored as text and parsed here; an unknown id returns 0.
                return int.Parse(mDatas[i].ctrlCycle );
            }
        }
        return 0;
    }

    public string GetCurrent(string id)
    {
        int length = mDatas.Count;
        for (int i = 0; i < length; i++)
        {
            if (mDatas[i].id == id)
            {
                return mDatas[i].currency;
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// 获取指定寻宝的数量。
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public int GetValue(string id)
    {
        int length = mDatas.Count;
        for (int i = 0; i < length; i++)
        {
            if (mDatas[i].id == id)
            {
                // cost is parsed with int.Parse, so a non-integer string throws; an unknown id
                // gives 0.
                return int.Parse(mDatas[i].cost);
            }
        }
        return 0;
    }
};

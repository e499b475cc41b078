/// <summary>
/// Fills one ranking row view with a snake's HP, name and optionally its rank, then shows the row;
/// SetHiden deactivates it. The ranked overload keeps the previous rank between calls.
/// </summary>
public class FightRankItem
{
	private RankItemView item;
	private int Rank;
	public FightRankItem(RankItemView view)
	{
		item = view;
	}
	public void SetRankData(SnakeBase data)
	{
		item._length.text = data.GetHp().ToString();
		item._name.text = data.GetName() ;
		SetShow();
	}
	public void SetRankData(SnakeBase data,int rank)
	{
		item._length.text = string.Format("{0}", data.GetHp());
		item._name.text = data.GetName();
		item._rank.text = string.Format("{0}", rank);
		// Rank starts at 0, so the tip fires the first time this row reaches rank 1, and not again
		// while it stays first.
		if (rank == 1 && rank != Rank && TipsSprProxy.Instance!=null)
		{
            TipsSprProxy.Instance.SetData("zd_cwdy",1);
		}
		Rank = rank;
		SetShow();
	}
	public void SetHiden()
	{
		item.gameObject.SetActive(false);
	}
	private void SetShow()
	{
		if(!item.gameObject.activeInHierarchy)
		{
			item.gameObject.SetActive(true);
		}
	}
}

/*
 * Fills one rank row's view with a snake's name and HP and shows the row on each update; SetHiden
 * hides the row until the next SetRankData call.
 */
using UnityEngine;


public class TeamRankItem 
{
    private TeamRankItemView item;
    public TeamRankItem(TeamRankItemView view)
    {
        item = view;
    }

    public void SetRankData(SnakeBase data)
    {
        item._name.text = data.GetName();
        item._death.text = data.GetHp() +string.Empty;
        item._kill.text = "0";
        SetShow();
    }

    public void SetHiden()
    {
        item.gameObject.SetActive(false);
    }

    private void SetShow()
    {
        // The row is activated only when it is not already active in the hierarchy.
        if (!item.gameObject.activeInHierarchy)
        {
            item.gameObject.SetActive(true);
        }
    }
}

using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The ranking: re-ranks the teams and shows each row's flag and points, best first.
/// </summary>
public class Table : MvcBehaviour
{
    [SerializeField]
    GameObject[] rows;

    void Start()
    {
        populate();
    }

    public void populate()
    {
        Data data = DataManager.instance.data;
        Team user = data.teams[data.userIndex];
        foreach (Team team in data.teams)
        {
            team.calculatePoints();
        }
        // Weakest first; rank is each team's place in this order, CompareTo's last tie-break.
        List<Team> sorted = data.teams.OrderBy(t => t).ToList();
        for (int i = 0; i < sorted.Count; i++)
        {
            sorted[i].rank = i;
        }
        sorted.Reverse();
        data.teams = sorted;
        data.userIndex = sorted.IndexOf(user);

        for (int i = 0; i < rows.Length && i < sorted.Count; i++)
        {
            SheetType sheet = i == data.userIndex ? SheetType.USER_FLAGS : SheetType.ENEMY_FLAGS;
            rows[i].transform.Find("Flag").GetComponent<Image>().sprite = FMSpriteManager.instance.getSprite(sheet, sorted[i].emblem);
            rows[i].transform.Find("Points").GetComponent<Text>().text = sorted[i].points.ToString();
        }
    }
}

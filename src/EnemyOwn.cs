/// <summary>
/// The rival teams' growth: at each level up every rival gains one of each unlocked kind.
/// </summary>
public class EnemyOwn : MvcBehaviour
{
    public static EnemyOwn instance;

    void Awake()
    {
        instance = this;
    }

    public void Distribute()
    {
        Data data = DataManager.instance.data;
        int unlocked = data.lockedEquipmentIndex;
        for (int i = 0; i < data.teams.Count; i++)
        {
            if (i == data.userIndex)
            {
                continue;
            }
            Team team = data.teams[i];
            // A kind counts as unlocked when its index is below lockedEquipmentIndex, as in
            // buyArmyUnit. For example, with 7 unlocked, each rival gains one worker0, one loader5
            // and one excavator6, and nothing else.
            team.worker0 += unlocked > 0 ? 1 : 0;
            team.loader5 += unlocked > 5 ? 1 : 0;
            team.excavator6 += unlocked > 6 ? 1 : 0;
            team.dumper8 += unlocked > 8 ? 1 : 0;
            team.excavator2_9 += unlocked > 9 ? 1 : 0;
            team.train10 += unlocked > 10 ? 1 : 0;
            team.mine13 += unlocked > 13 ? 1 : 0;
        }
        // populate recomputes points and reorders data.teams and userIndex, so it must follow the
        // gains. Saving after it stores the new ranking.
        App.view.table.populate();
        DataManager.instance.Save();
    }
}

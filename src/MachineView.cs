/*
 * Builds a horizontal row of unit cards, one for each entry in DataManager's goldUnits list, and
 * keeps their text, buttons and locked look up to date. Start creates one card per unit under
 * armyPanel, sizes the panel to fit them and then calls populate. populate matches each child of
 * armyPanel to goldUnits by position, fills its text, wires Buy and Sell to the machine controller
 * with that index, and greys out every card at or after lockedEquipmentIndex. refreshArmy redoes
 * the text and buttons for a single card, and both rely on the child names the card prefab must
 * have for Find.
 */
using UnityEngine;
using UnityEngine.UI;

public class MachineView : MvcBehaviour
{
    [SerializeField]
    GameObject machinePrefab;

    [SerializeField]
    GameObject armyPanel;

    void Start()
    {
        // Cards are created in goldUnits order, and populate and refreshArmy later depend on that,
        // reading child i as the card for goldUnits[i].
        for (int i = 0; i < DataManager.instance.data.goldUnits.Count; i++)
        {
            GameObject newMachine = Instantiate(machinePrefab, Vector3.zero, Quaternion.identity);
            // SetParent with one argument keeps the world transform, so the next line sets the
            // local scale back to 1 to make the card take the panel's scale.
            newMachine.gameObject.transform.SetParent(armyPanel.transform);
            newMachine.gameObject.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
            newMachine.gameObject.SetActive(true);
        }
        // The panel gets 203 units of width per card, so 10 units give a width of 2030.
        int width = DataManager.instance.data.goldUnits.Count * 203;
        armyPanel.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(width, armyPanel.gameObject.GetComponent<RectTransform>().sizeDelta.y);
        // This must come after the loop: populate calls GetChild(i) for every unit, which needs
        // the children to exist.
        populate();
        // The x position is half the width using integer division, so 5 cards give 1015 / 2 = 507.
        armyPanel.gameObject.GetComponent<RectTransform>().position = new Vector3(width / 2, armyPanel.gameObject.GetComponent<RectTransform>().position.y, armyPanel.gameObject.GetComponent<RectTransform>().position.z);
    }

    /// <summary>
    /// Rewrites every card from the current data and lock boundary, so it can be called again after
    /// lockedEquipmentIndex changes.
    /// </summary>
    public void populate()
    {
        for (int i = 0; i < DataManager.instance.data.goldUnits.Count; i++)
        {
            GameObject obj = armyPanel.gameObject.transform.GetChild(i).gameObject;
            MachineUnit unit = DataManager.instance.data.goldUnits[i];
            obj.gameObject.transform.Find("Icon").gameObject.transform.Find("Own").gameObject.transform.Find("Text").gameObject.GetComponent<Text>().text = unit.own.ToString();
            obj.gameObject.transform.Find("Name").gameObject.transform.Find("Text").gameObject.GetComponent<Text>().text = unit.title;
            obj.gameObject.transform.Find("Capacity").gameObject.transform.Find("Text").gameObject.GetComponent<Text>().text = MyUtils.toString(unit.capacity) + "/s";
            obj.gameObject.transform.Find("Price").gameObject.transform.Find("Text").gameObject.GetComponent<Text>().text = MyUtils.toString(unit.price);
            // Each lambda needs its own copy of the index, because a for loop shares one variable
            // i across iterations and the handlers would otherwise all see its final value.
            int index = i;
            // Old runtime listeners are removed before the new one is added, so calling populate
            // again does not stack handlers and make one click buy several times.
            obj.gameObject.transform.Find("Buy Sell").gameObject.transform.Find("Buy").gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
            obj.gameObject.transform.Find("Buy Sell").gameObject.transform.Find("Buy").gameObject.GetComponent<Button>().onClick.AddListener(() => App.controller.machine.buyArmyUnit(index));
            obj.gameObject.transform.Find("Buy Sell").gameObject.transform.Find("Sell").gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
            obj.gameObject.transform.Find("Buy Sell").gameObject.transform.Find("Sell").gameObject.GetComponent<Button>().onClick.AddListener(() => App.controller.machine.sellArmyUnit(index));
            // Cards at or past lockedEquipmentIndex are drawn as locked, so an index of 3 leaves
            // cards 0 to 2 in colour and greys the rest. Buy and Sell handlers are attached in
            // both cases; this branch only changes how the card looks.
            if (i >= DataManager.instance.data.lockedEquipmentIndex)
            {
                // The sprite key is the card index written as text, so both sheets are looked up
                // with keys such as "0", "1" and "2".
                obj.gameObject.transform.Find("Icon").gameObject.GetComponent<Image>().sprite = FMSpriteManager.instance.getSprite(SheetType.ARMY_GREY, "" + i);
                obj.gameObject.transform.Find("Icon").gameObject.transform.Find("Own").gameObject.GetComponent<Image>().color = StaticData.LOCKED_OWN_COLOR;
                obj.gameObject.transform.Find("Name").gameObject.GetComponent<Image>().color = StaticData.LOCKED_NAME_COLOR;
                obj.gameObject.transform.Find("Capacity").gameObject.GetComponent<Image>().color = StaticData.LOCKED_CAPACITY_COLOR;
                obj.gameObject.transform.Find("Capacity").gameObject.transform.Find("Text").gameObject.GetComponent<Text>().color = StaticData.LOCKED_CAPACITY_TEXT_COLOR;
                // The small capacity and price images are set from (0, 0, 0, 255) here and from
                // (255, 255, 255, 255) in the unlocked branch.
                obj.gameObject.transform.Find("Capacity").gameObject.transform.Find("Image").gameObject.GetComponent<Image>().color = MyUtils.getColor(0, 0, 0, 255);
                obj.gameObject.transform.Find("Price").gameObject.GetComponent<Image>().color = StaticData.LOCKED_PRICE_COLOR;
                obj.gameObject.transform.Find("Price").gameObject.transform.Find("Text").gameObject.GetComponent<Text>().color = StaticData.LOCKED_PRICE_TEXT_COLOR;
                obj.gameObject.transform.Find("Price").gameObject.transform.Find("Image").gameObject.GetComponent<Image>().color = MyUtils.getColor(0, 0, 0, 255);
                obj.gameObject.transform.Find("Buy Sell").gameObject.transform.Find("Buy").gameObject.GetComponent<Image>().color = StaticData.LOCKED_BUY_COLOR;
                obj.gameObject.transform.Find("Buy Sell").gameObject.transform.Find("Sell").gameObject.GetComponent<Image>().color = StaticData.LOCKED_SELL_COLOR;
            }
            else
            {
                obj.gameObject.transform.Find("Icon").gameObject.GetComponent<Image>().sprite = FMSpriteManager.instance.getSprite(SheetType.ARMY, "" + i);
                obj.gameObject.transform.Find("Icon").gameObject.transform.Find("Own").gameObject.GetComponent<Image>().color = StaticData.UNLOCKED_OWN_COLOR;
                obj.gameObject.transform.Find("Name").gameObject.GetComponent<Image>().color = StaticData.UNLOCKED_NAME_COLOR;
                obj.gameObject.transform.Find("Capacity").gameObject.GetComponent<Image>().color = StaticData.UNLOCKED_CAPACITY_COLOR;
                obj.gameObject.transform.Find("Capacity").gameObject.transform.Find("Text").gameObject.GetComponent<Text>().color = StaticData.UNLOCKED_CAPACITY_TEXT_COLOR;
                obj.gameObject.transform.Find("Capacity").gameObject.transform.Find("Image").gameObject.GetComponent<Image>().color = MyUtils.getColor(255, 255, 255, 255);
                obj.gameObject.transform.Find("Price").gameObject.GetComponent<Image>().color = StaticData.UNLOCKED_PRICE_COLOR;
                obj.gameObject.transform.Find("Price").gameObject.transform.Find("Text").gameObject.GetComponent<Text>().color = StaticData.UNLOCKED_PRICE_TEXT_COLOR;
                obj.gameObject.transform.Find("Price").gameObject.transform.Find("Image").gameObject.GetComponent<Image>().color = MyUtils.getColor(255, 255, 255, 255);
                obj.gameObject.transform.Find("Buy Sell").gameObject.transform.Find("Buy").gameObject.GetComponent<Image>().color = StaticData.UNLOCKED_BUY_COLOR;
                obj.gameObject.transform.Find("Buy Sell").gameObject.transform.Find("Sell").gameObject.GetComponent<Image>().color = StaticData.UNLOCKED_SELL_COLOR;
            }
        }
    }

    /// <summary>
    /// Updates one card, usually after its counts or price change. It sets the ARMY sprite whatever
    /// lockedEquipmentIndex is, and it leaves the name and all colours as populate left them.
    /// </summary>
    public void refreshArmy(int i)
    {
        GameObject obj = armyPanel.transform.GetChild(i).gameObject;
        MachineUnit unit = DataManager.instance.data.goldUnits[i];
        obj.gameObject.transform.Find("Icon").gameObject.GetComponent<Image>().sprite =
            FMSpriteManager.instance.getSprite(SheetType.ARMY, "" + i);
        obj.gameObject.transform.Find("Icon").gameObject.transform.Find("Own").gameObject.transform.Find("Text").gameObject.GetComponent<Text>().text = unit.own.ToString();
        obj.gameObject.transform.Find("Capacity").gameObject.transform.Find("Text").gameObject.GetComponent<Text>().text = MyUtils.toString(unit.capacity) + "/s";
        obj.gameObject.transform.Find("Price").gameObject.transform.Find("Text").gameObject.GetComponent<Text>().text = MyUtils.toString(unit.price);
        // The handlers are replaced here in the same way as in populate, so the copied index and
        // the listener removal do the same job.
        int index = i;
        obj.gameObject.transform.Find("Buy Sell").gameObject.transform.Find("Buy").gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
        obj.gameObject.transform.Find("Buy Sell").gameObject.transform.Find("Buy").gameObject.GetComponent<Button>().onClick.AddListener(() => App.controller.machine.buyArmyUnit(index));
        obj.gameObject.transform.Find("Buy Sell").gameObject.transform.Find("Sell").gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
        obj.gameObject.transform.Find("Buy Sell").gameObject.transform.Find("Sell").gameObject.GetComponent<Button>().onClick.AddListener(() => App.controller.machine.sellArmyUnit(index));
    }
}

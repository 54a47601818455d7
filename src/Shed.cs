/*
 * On each tap event, unless the game is paused, throws two big coin sprites under bigCoinCanvas.
 * Both start from originalBigCoin1's position and get a random push, mirroring and transparency,
 * and the second coin also gets a random rotation.
 */
using UnityEngine;

public class Shed : MvcBehaviour
{
    [SerializeField]
    GameObject originalBigCoin1;
    [SerializeField]
    GameObject bigCoinPrefab1;

    [SerializeField]
    GameObject originalBigCoin2;
    [SerializeField]
    GameObject bigCoinPrefab2;

    [SerializeField]
    GameObject bigCoinCanvas;

    void Start()
    {
        App.AddEventListener(EventsList.instance.dic[EVENT.CLICKED], clicked);
    }

    void clicked()
    {
        if (DataManager.instance.data.uiData.pause)
        {
            return;
        }
        // The coin gets its force before it is parented and moved.
        GameObject coin = Instantiate(bigCoinPrefab1, Vector3.zero, Quaternion.identity);
        // Scaled by one frame at the 30 fps the game asks for, so the throw strength does not
        // follow the length of the frame the tap came in.
        float force1 = (1f / 30f) * Random.Range(-1000F, 1300F);
        // The 1500F makes this the float overload. After scaling, x ranges from about -33.3 to
        // 43.3 and y from about 16.7 to 50, so every coin is pushed upward.
        float force2 = (1f / 30f) * Random.Range(500, 1500F);
        coin.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(force1, force2));
        coin.gameObject.transform.SetParent(bigCoinCanvas.transform);
        coin.gameObject.GetComponent<RectTransform>().localScale = new Vector3((Random.Range(0, 2) * 2 - 1), 1f, 1f);
        coin.gameObject.transform.position = originalBigCoin1.transform.position;
        coin.gameObject.GetComponent<UnityEngine.UI.Image>().color = new Color(1f, 1f, 1f, Random.Range(20, 100) / 100f);
        GameObject coin2 = Instantiate(bigCoinPrefab2, Vector3.zero, Quaternion.identity);
        float force3 = (1f / 30f) * Random.Range(-1000F, 1300F);
        float force4 = (1f / 30f) * Random.Range(500, 1500F);
        coin2.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(force3, force4));
        // The rotation is a multiple of 10 degrees from -360 to 350.
        coin2.gameObject.transform.Rotate(0, 0, Random.Range(-36, 36) * 10);
        coin2.gameObject.transform.SetParent(bigCoinCanvas.transform);
        coin2.gameObject.GetComponent<RectTransform>().localScale = new Vector3((Random.Range(0, 2) * 2 - 1), 1f, 1f);
        // The second coin also starts from originalBigCoin1's position.
        coin2.gameObject.transform.position = originalBigCoin1.transform.position;
        coin2.gameObject.GetComponent<UnityEngine.UI.Image>().color = new Color(1f, 1f, 1f, Random.Range(20, 100) / 100f);
    }
}

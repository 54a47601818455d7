/*
 * Spawns falling coin sprites at a rate that follows coinsPerSecond, as long as the game is not
 * paused. Update keeps nextTime as the moment the next spawn is due; when it is reached, rain
 * creates a pair of coins from two prefabs under spawnerPanel, each with random spin, mirroring, x
 * position and transparency.
 */
using UnityEngine;
using UnityEngine.UI;

public class Rain : MonoBehaviour
{
    [SerializeField]
    GameObject coinPrefab;

    [SerializeField]
    GameObject coinPrefab2;

    [SerializeField]
    GameObject coinPanel;

    [SerializeField]
    GameObject spawnerPanel;

    /// <summary>
    /// Time.time value at which the next pair of coins is due.
    /// </summary>
    float nextTime;

    void Start()
    {
        nextTime = Time.time;
    }

    void Update()
    {
        if (DataManager.instance.data.uiData.pause)
        {
            return;
        }
        if (DataManager.instance.data.coinsPerSecond > 0)
        {
            if (Time.time >= nextTime)
            {
                // At five per second or less, the wait is 1 divided by the rate; faster rates are
                // capped at one pair every 0.2 s. At most one pair spawns per frame, so after a
                // long frame the following frames catch up one at a time.
                if (DataManager.instance.data.coinsPerSecond <= 5)
                {
                    nextTime += (float)(1 / DataManager.instance.data.coinsPerSecond);
                }
                else
                {
                    nextTime += 0.2f;
                }
                rain();
            }
        }
        else
        {
            // With no income, nextTime keeps pace with the clock, so when income starts the first
            // pair spawns at once and no backlog builds up.
            nextTime = Time.time;
        }
    }

    void rain()
    {
        GameObject coin = Instantiate(coinPrefab, Vector3.zero, Quaternion.identity);
        // The torque is a random value from -5 to 5 scaled by 1/30.
        coin.gameObject.GetComponent<Rigidbody2D>().AddTorque((1f / 30f) * Random.Range(-5f, 5f));
        coin.gameObject.GetComponent<Rigidbody2D>().gravityScale = 0.1f;
        coin.gameObject.transform.SetParent(spawnerPanel.transform);
        // Random.Range(0, 2) returns 0 or 1, so the x scale is -1 or 1 and the coin is mirrored
        // half the time.
        coin.gameObject.GetComponent<RectTransform>().localScale = new Vector3((Random.Range(0, 2) * 2 - 1), 1f, 1f);
        // The int overload of Random.Range excludes 30, and /10 is integer division, so x is a
        // whole number from -3 to 2 (for example -29 / 10 = -2).
        coin.gameObject.transform.position = new Vector3(Random.Range(-30, 30) / 10, 9f);
        // The alpha is between 0.20 and 0.99.
        coin.gameObject.GetComponent<Image>().color = new Color(1f, 1f, 1f, Random.Range(20, 100) / 100f);
        GameObject coin2 = Instantiate(coinPrefab2, Vector3.zero, Quaternion.identity);
        coin2.gameObject.GetComponent<Rigidbody2D>().AddTorque((1f / 30f) * Random.Range(-5f, 5f));
        coin2.gameObject.GetComponent<Rigidbody2D>().gravityScale = 0.1f;
        // The rotation is a multiple of 10 degrees from -360 to 350.
        coin2.gameObject.transform.Rotate(0, 0, Random.Range(-36, 36) * 10);
        coin2.gameObject.transform.SetParent(spawnerPanel.transform);
        coin2.gameObject.GetComponent<RectTransform>().localScale = new Vector3((Random.Range(0, 2) * 2 - 1), 1f, 1f);
        coin2.gameObject.transform.position = new Vector3(Random.Range(-30, 30) / 10, 9f);
        coin2.gameObject.GetComponent<Image>().color = new Color(1f, 1f, 1f, Random.Range(20, 100) / 100f);
    }
}

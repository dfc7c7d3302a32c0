using UnityEngine;
using UnityEngine.UI;

public class EnemyCount : MonoBehaviour
{
    #region variables
    public GameObject[] Enemies;

    public Text totalEnemies;

    bool kill;
    #endregion

    #region Default Functions
    // Start is called before the first frame update
    void Start()
    {
        kill = false;
        totalEnemies.text = Enemies.Length.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        // The kill flag latches, so the mission flags are set only on the first frame the kill
        // count equals Enemies.Length.
        if(Enemies.Length == GameManager.kill && !kill)
        {
            kill = true;
            GameManager.Enemyfinish = true;
            MissionControl.allkilled = true;
        }
    }
    #endregion
}

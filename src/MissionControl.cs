/*
 * Runs an end-of-mission objective on the F key, gated by static flags set elsewhere, such as
 * allkilled from EnemyCount once every enemy is killed. After that, holding F opens the weapon box
 * and wins, or fills the bomb slider through a coroutine until it wins; before it, F only shows
 * the description. reached turns on the pick button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ControlFreak2;

public class MissionControl : MonoBehaviour
{
    #region variables
    public GameObject weaponbox, description, pickbtn;
    public static bool reached, allkilled = false;
    public Slider bombdiffuse;
    private bool diffusing;
    #endregion

    #region Default Functions
    // Start is called before the first frame update
    void Start()
    {
        // Static fields outlive scene reloads, so both flags are cleared before each mission.
        allkilled = false;
        reached = false;
        pickbtn.SetActive(false);
        if (bombdiffuse)
            bombdiffuse.gameObject.SetActive(false);
        if (description)
            description.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (reached)
        {
            pickbtn.SetActive(true);
        }

        // GetKey is true on every frame the key is down; diffusing keeps one coroutine running at
        // a time.
        if (CF2Input.GetKey(KeyCode.F))
        {
            if (allkilled)
            {
                if (weaponbox)
                {
                    weaponbox.SetActive(false);
                    GameManager.win = true;
                }

                if (bombdiffuse && !diffusing)
                {
                    bombdiffuse.gameObject.SetActive(true);
                    StartCoroutine(bombdiffusee());
                }
            }
            else if (description)
            {
                description.SetActive(true);
            }
        }
    }
    #endregion

    #region Custom Functions

    IEnumerator bombdiffusee()
    {
        diffusing = true;
        // The check comes before the step, so from 0 the slider needs twenty runs of +5 (about
        // five seconds holding F), and the win is set on the next run.
        if(bombdiffuse.value == 100f)
        {
            GameManager.win = true;
        }
        yield return new WaitForSeconds(0.25f);
        bombdiffuse.value += 5;
        diffusing = false;
    }
    #endregion
}

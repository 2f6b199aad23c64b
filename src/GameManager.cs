/*
 * Casts rays from ShootPoint. Every frame it shows GetPanel while a MainTower lies within 10 units
 * ahead, and Shoot, called from outside, chops a tree within 5 units.
 */
using UnityEngine;
using UnityEngine.UI;
public class GameManager : MonoBehaviour
{
    public Transform ShootPoint;
    public Text TextHP;
    public int MaxHPBase,CurrentHPBase;
    private GameObject Player;
    private bool AttackTrue = true;
    public bool Axe;
    public GameObject AxeObj;
    private Animator AxeAnim;
    public Text ItemName;
    public GameObject GetPanel;
    void Start()
    {
        CurrentHPBase = MaxHPBase;
        Player = GameObject.FindGameObjectWithTag("Player");
        AxeAnim = AxeObj.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        Ray ray = new Ray(ShootPoint.transform.position, ShootPoint.transform.forward); 
    	RaycastHit hit;
		// A miss hides the panel too: no tower is ahead.
		if (Physics.Raycast(ray, out hit, 10)) { 
			if (hit.collider.tag == "MainTower") {
                GetPanel.SetActive(true);
            }
            else{
            GetPanel.SetActive(false);
            }
        }
        else GetPanel.SetActive(false);
    }


    public void Shoot () {
        
        var ray = new Ray(ShootPoint.transform.position, ShootPoint.transform.forward); 
    	RaycastHit hit;
		if (Physics.Raycast(ray, out hit, 5)) { 
			if (hit.collider.tag == "Tree") {
                // Each hit removes 2 HP, so a tree at the default 10 HP reaches 0 on the fifth
                // swing and TreeHP then destroys it. GetComponent returns null on a Tree without
                // TreeHP, and this line then throws.
                hit.collider.gameObject.GetComponent<TreeHP>().HP -= 2;
                AxeAnim.SetTrigger("Attack");
            }
        }
    }
    public void AttackTruing () {
		AttackTrue = true;
    }
}

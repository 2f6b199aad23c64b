/*
 * Tracks a tree's hit points. GameManager.Shoot lowers them, and Update destroys the tree at zero
 * or below.
 */
using UnityEngine;

public class TreeHP : MonoBehaviour
{
    private ResourcesManager ResManager;
    public int HP = 10;
    // Start is called before the first frame update
    void Start()
    {
        ResManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<ResourcesManager>();
    }

    // Update is called once per frame
    void Update()
    {
        if(HP <= 0){
        Destroy(gameObject);
        }
    }

    /// <summary>
    /// Runs on any destruction, including through Lesnik's trigger, so every removed tree adds 3
    /// derevo.
    /// </summary>
    void OnDestroy(){
        ResManager.derevo += 3;
    }
}

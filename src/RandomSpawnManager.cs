/*
 * Hides every candidate object in four item groups on Awake, then in Start turns on one randomly
 * chosen object per group, so each item appears at a random spot.
 */
using UnityEngine;

public class RandomSpawnManager : MonoBehaviour
{
	public GameObject[] RedKey;
	public GameObject[] FlureGreen;
	public GameObject[] FlureBlue;
	public GameObject[] Dart;

	void Awake()
    {
		foreach (GameObject item in RedKey)
		{
			item.SetActive(false);
		}
		foreach (GameObject item in FlureGreen)
		{
			item.SetActive(false);
		}
		foreach (GameObject item in FlureBlue)
		{
			item.SetActive(false);
		}
		foreach (GameObject item in Dart)
		{
			item.SetActive(false);
		}

	}
    private void Start()
    {
		// The integer Random.Range excludes its upper bound, so the index stays in range; an empty
		// array throws here.
		RedKey[Random.Range(0, RedKey.Length)].SetActive(true);
		FlureGreen[Random.Range(0, FlureGreen.Length)].SetActive(true);
		FlureBlue[Random.Range(0, FlureBlue.Length)].SetActive(true);
		Dart[Random.Range(0, Dart.Length)].SetActive(true);

	}

	// Update is called once per frame
	void Update()
    {
        
    }
}

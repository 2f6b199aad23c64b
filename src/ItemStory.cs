using UnityEngine;

public class ItemStory : MonoBehaviour //Хранит текст описания предмета
{
    public string itemStoryStr;
}

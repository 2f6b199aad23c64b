using UnityEngine;

public class RotateAr : MonoBehaviour //Вращение предмета во время осмотра
{
    public bool See; //Предмет уже осмотрен - следующее нажатие ДЕЙСТВИЕ сразу берет его в руку

    public bool UsingD; //Пока true, игрок вращает предмет пальцем

    void Update()
    {
        if (UsingD == true)
        {
            //Осмотр идет при остановленном времени, поэтому поворот не умножается на Time.deltaTime
            transform.Rotate(Input.GetAxis("Mouse Y"), -Input.GetAxis("Mouse X"), 0);
        }
    }
}

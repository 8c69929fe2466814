/*
 * Turns the gun about z to face the mouse, which is projected onto the canvas plane. Vector3.Angle
 * from up has no sign (0 to 180), so the sign is chosen by side. A point to the right gives a
 * negative, clockwise angle; for example, straight right gives -90.
 */
using UnityEngine;

public class Gun_Follow : MonoBehaviour
{
    public RectTransform Ord90Canvers;//大ui
    public Camera Camera;

    // Update is called once per frame
    void Update()
    {
        Vector3 worldPos;
        RectTransformUtility.ScreenPointToWorldPointInRectangle(Ord90Canvers, 
            new Vector2(Input.mousePosition.x, Input.mousePosition.y), Camera, out worldPos);

        //运用向量方法完成炮口随鼠标瞄准的代码
        float angle;
        if(worldPos.x> transform.position.x)
        {
            angle = -Vector3.Angle(Vector3.up, worldPos - transform.position);
        }
        else
        {
            angle = Vector3.Angle(Vector3.up, worldPos - transform.position);
        }
        transform.localRotation = Quaternion.Euler(0, 0, angle);
    }
}

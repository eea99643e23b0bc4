/*
 * Reads the first touch each frame, both to drag the main camera sideways between two x bounds and
 * to turn vertical finger travel into an item index. Hopen gates the camera drag and Vopen gates
 * the index. Other panels switch Hopen through UseCameraMove and CloseCamMove, and they can set
 * ItemReset to zero the index on the next frame.
 */
using UnityEngine;

public class TouchMove : MonoBehaviour
{
    public float Boundray_Left;
    public float Boundray_Right;
    private Vector2 MoveDistance;
    private Vector2 CurrentCameraPos;


    //file reader 物品數量
    internal int ItemNum;
    private int ItemCache;
    internal bool ItemReset;

    //檢查界面是否關閉
    internal bool Hopen=true;
    internal bool Vopen=true;
    // Update is called once per frame
    void Update()
        {
            // Runs before touch handling, so a reset requested for this frame takes effect first.
            if (ItemReset == true)
            {

                ItemNum = 0;
                ItemReset = false;
            }

            if (Input.touchCount > 0 )
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    // Snapshots taken at touch start; every later move is measured from them and
                    // from the raw start position, not from the previous frame.
                    ItemCache = ItemNum;
                    CurrentCameraPos = Camera.main.transform.position;
                }

                if (Input.GetTouch(0).phase == TouchPhase.Moved )
                {
                    if (Hopen == true)
                    {
                        //判斷是左右滑動還是上下滑動，上下滑動不移動螢幕（還不確定為什麼用絕對值）
                        if (Mathf.Abs(Input.GetTouch(0).deltaPosition.x) > Mathf.Abs(Input.GetTouch(0).deltaPosition.y))
                        {
                            //撞到banner就不能再拉了
                            if ((Camera.main.transform.position.x > Boundray_Left && Input.GetTouch(0).deltaPosition.x > 0)
                                || (Camera.main.transform.position.x < Boundray_Right && Input.GetTouch(0).deltaPosition.x < 0))
                            {
                                // Subtracting the finger's world-space offset from the start
                                // position keeps the touched point under the finger.
                                MoveDistance = Camera.main.ScreenToWorldPoint(Input.touches[0].position) - Camera.main.ScreenToWorldPoint(Input.GetTouch(0).rawPosition);
                                Camera.main.transform.position = CurrentCameraPos - MoveDistance;
                                //卡住上下的位置
                                Vector3 A = Camera.main.transform.position;
                                // y is held at the snapshot value and z is forced to -10.
                                Camera.main.transform.position = new Vector3(A.x,CurrentCameraPos.y,-10.0f);
                            }
                        }


                    }
                if(Vopen  == true)
                {
                    // Each 100 pixels of vertical travel adds or removes one; the int cast
                    // truncates toward zero, so 250 pixels up gives +2 and 250 pixels down gives
                    // -2.
                    ItemNum = ItemCache + ((int)((Input.touches[0].position.y - Input.touches[0].rawPosition.y)/100));
                }
            }


        }

        
    }
    public void UseCameraMove()
    {
        Hopen = true;
    }

    public void CloseCamMove()
    {
        Hopen = false;
    }
}

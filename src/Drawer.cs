/*
 * Slides a drawer along local z each frame by its tag, which the Player script flips on a Jump
 * press: Drawer moves it toward -0.2, DraweOpen toward 0.6 and shows Key.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Drawer : MonoBehaviour
{
    public GameObject Key;

    void Update()
    {
        if (this.gameObject.tag == "Drawer")
        {
            
            if (this.transform.localPosition.z > -0.2)
            {
                this.transform.localPosition = new Vector3(this.transform.localPosition.x, this.transform.localPosition.y, this.transform.localPosition.z - 0.03f);
                
            }
        }
        if (this.gameObject.tag == "DraweOpen")
        {
            
            if (this.transform.localPosition.z < 0.6)
            {
                if (Key)
                {
                    Key.SetActive(true); 
                }
                
                // The step is 0.03 per frame, so a full 0.8 trip takes about 27 frames and can
                // pass the limit by under one step.
                this.transform.localPosition = new Vector3(this.transform.localPosition.x, this.transform.localPosition.y, this.transform.localPosition.z + 0.03f);
               
                
            }
        }
    }
}

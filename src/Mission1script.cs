/*
 * Runs the first training mission's hint chain: once the mission video has ended, each LateUpdate
 * checks the player's progress and shows the next message. The Help flags form a one-way chain, so
 * each hint fires once and only after the one before it. The physics panel stays shown until
 * physok is called, which reveals the controls panel; Controk then lets the chain begin. Later
 * steps react to camera zoom, camera rotation, the camera being disabled, the aircraft's x
 * position and the mission index, some of them through delayed coroutines.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class Mission1script : MonoBehaviour {
    public MessageSys messys;
    bool condition1;
    public Camera mousrot;
    Transform AC;
    public MissionManager misman;
    bool Help1, Help2, Help3, Help4, Help5, Help6, Help7, Help8, ControlsOK, PhysicsOK;
    public GameObject PhysicsSet,ControlsSet;
    void Start () {
        AC = GameObject.Find("AirCraft").transform;
	}
     public void physok()
    {
        PhysicsOK = true;
        // The controls panel appears only after the physics choice is confirmed.
        ControlsSet.SetActive(true);
    }
    public void Controk()
    {
        ControlsOK = true;
    }
    public IEnumerator FirstTask()
    {
        yield return new WaitForSeconds(4);
        messys.ShowMessage("FlySchool11");
    }
    public IEnumerator Task3()
    {
        yield return new WaitForSeconds(3);
        messys.ShowMessage("FlySchool131");
        yield return new WaitForSeconds(3);
        messys.ShowMessage("FlySchool15");
    }
    public IEnumerator Task4()
    {
        yield return new WaitForSeconds(3);
        messys.ShowMessage("FlySchool16");
    }
    public IEnumerator Task5()
    {
        messys.ShowMessage("FlySchool17");
        yield return new WaitForSeconds(1f);
        messys.ShowMessage("FlySchool18");
        
    }
    public IEnumerator Task6()
    {
        yield return new WaitForSeconds(2f);
        messys.ShowMessage("FlySchool20");

    }

    void LateUpdate()
    {
        if (mousrot != null)
        {
            // The panel is reactivated every frame until physok sets PhysicsOK.
            if (misman.IsVideoEnded && !PhysicsOK)
            {
                PhysicsSet.SetActive(true);
            }
            if(!Help1 && misman.IsVideoEnded && ControlsOK)
            {
                Help1 = true;
                StartCoroutine(FirstTask());
            }
            if (Help1 && !Help2 && mousrot.fieldOfView < 21)
            {
                Help2 = true;
                messys.ShowMessage("FlySchool12");
            }
            if (Help1 && Help2 && !Help3 && mousrot.fieldOfView > 60)
            {
                Help3 = true;
                messys.ShowMessage("FlySchool13");

            }
            if(Help3 && !Help4)
            {
                // Each Euler component lies in 0 to 360, so a yaw of 130 gives a magnitude of 130
                // and passes, and a small turn of -10 reads as 350 and passes too.
                if(mousrot.transform.localRotation.eulerAngles.magnitude > 120)
                {
                    Help4 = true;
                    StartCoroutine(Task3());
                }
            }
            if (Help4 && !Help5 && mousrot.enabled == false)
            {
                Help5 = true;
                StartCoroutine(Task4());

            }
            if(Help5 && !Help6)
            {
                // This is a world-space x coordinate, and the first frame past 5155 after Help5 is
                // set starts Task5.
                if(AC.position.x > 5155)
                {
                    Help6 = true;
                    StartCoroutine(Task5());
                }
            }
            if(Help6 && !Help7 && misman.currMisInt == 3)
            {
                Help7 = true;
                messys.ShowMessage("FlySchool19");
                StartCoroutine(Task6());
            }
            
            
        }

    }
}

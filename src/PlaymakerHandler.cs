/*
 * Store buttons call these methods to tell a PlayMaker shop FSM which product was chosen, by
 * writing a code to its purchaseChk int variable.
 */
using UnityEngine;

public class PlaymakerHandler : MonoBehaviour
{
    public PlayMakerFSM shopFsm;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void Purchase1_99()
    {
       shopFsm.FsmVariables.FindFsmInt("purchaseChk").Value = 1;
       
    }
    public void Purchase2_99()
    {
        shopFsm.FsmVariables.FindFsmInt("purchaseChk").Value = 2;
    }
    public void Purchase3_99()
    {
        shopFsm.FsmVariables.FindFsmInt("purchaseChk").Value = 3;
    }
    public void Purchase4_99()
    {
        shopFsm.FsmVariables.FindFsmInt("purchaseChk").Value = 4;
    }
    /// <summary>
    /// Writes code 5, not 11; codes 1 to 4 follow the other methods in order.
    /// </summary>
    public void Purchase11_99()
    {
        shopFsm.FsmVariables.FindFsmInt("purchaseChk").Value = 5;
    }

}

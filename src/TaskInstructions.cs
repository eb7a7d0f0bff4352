/*
 * Shows the current task's instruction from an editor-filled text array and toggles the direction
 * button and its hint animations.
 */
using UnityEngine;
using UnityEngine.UI;

public class TaskInstructions : MonoBehaviour 
{
	[Header("Level Instructions")]
    [Multiline]
	public string[] Ins_Text;

	[Header("Instruction Panel")]
	public Text Instruction;
	public Button Direction;
	public Animator Instruction_anim;
	public Animator Instruction_Arrow;
	
	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
    {

    }
    
	public void SetInstruction()
	{
        // Task 1 gets a disabled direction button and no animation; later tasks enable the button
        // and fire the panel and arrow triggers.
        if(Preferences.Instance.Task == 1)
        {
        	// Task is 1-based, so task 1 reads element 0, and the array needs at least Task
        	// entries.
        	Instruction.text = Ins_Text[Preferences.Instance.Task - 1];
        	Direction.interactable = false;
        }
        else
        {
        	Instruction.text = Ins_Text[Preferences.Instance.Task - 1];
        	Direction.interactable = true;
        	Instruction_anim.SetTrigger("Instruction");
        	Instruction_Arrow.SetTrigger("Arrow");
        }
    }

    public void ResetInstruction()
    {
        Instruction.text = "Currently, no incident has been reported in the city.";
    }

    public void DisableDirection()
    {        
        Direction.interactable = false;
    }
}

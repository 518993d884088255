using UnityEngine;

/// <summary>
/// Shared record of what each hand holds, as instance IDs, with 0 meaning empty; equal nonzero
/// values mean both hands hold one object.
/// </summary>
public class manosManager : MonoBehaviour
{
  public int manoL;
  public int manoR;
  // Start is called before the first frame update
  void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void setManoL(int valor){
      manoL = valor;
    }
     public void setManoR(int valor){
       manoR = valor;
    }

    public int getManoL(){
      return manoL;
    }

    public int getManoR(){
      return manoR;
    }
}

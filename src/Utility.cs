/*
 * Lazily created singleton with a private constructor, so Instance is the only way to get it.
 */
using UnityEngine;


public class Utility{

	private static Utility instance;

	private Utility(){



	}

	public static Utility Instance{


		get{ 

			if(instance== null){

				instance = new Utility();
			}

			return instance;
            
		}

	}
		
    public void setStringTK2D(GameObject gameObj, string toPrintTxt)
    {

    }
}

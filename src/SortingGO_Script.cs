/*
 * Reorders a GameObject array in place into ascending order of each object's name read as an
 * integer.
 */
using UnityEngine;

public class SortingGO_Script : MonoBehaviour {
	
	public static GameObject[] SortArray(GameObject[] arrToSort) {
		
		
		for (int x = 0; x < arrToSort.Length; x++) {
			
			for (int y = x+1; y < arrToSort.Length; y++) {			
				
				// A name that isn't an integer makes int.Parse throw.
				if (int.Parse (arrToSort[x].name) > int.Parse (arrToSort[y].name)) {
					GameObject tempVar = arrToSort[x];
					arrToSort[x] = arrToSort[y];
					arrToSort[y] = tempVar;
				} 
				
				
				
			}
			
			
			
		}
		
		return (arrToSort);
		
	}
}

/*
 * Loads a pack's JSON text from a resource, then for one level reads its grid, asks GameManager to
 * create each bubble, and estimates target times for two and three stars. loadPack must run before
 * loadLevel, because loadLevel parses packContent again on every call. Each grid cell is an
 * integer whose low 16 bits give a colour and whose upper 16 bits give a special kind, decoded by
 * the one-argument getBubbleType, which also records colours in usedColors. Same-colour groups are
 * found by a flood fill over offset hex rows, in which propagate and the four-argument
 * getBubbleType share the done array.
 */
using UnityEngine;
using RenriVan;
using System.Collections.Generic;

public class PackManager : MonoBehaviour {
	private static PackManager _instance;
	public static PackManager instance {
		get {
			return _instance;
		}
		set {
			_instance = value;
		}
	}

	/// <summary>
	/// When true, a cell with a special part decodes to 10 plus that part; otherwise its colour
	/// part is used.
	/// </summary>
	private bool EXTREME = true;

	private string packContent;

	/// <summary>
	/// Static, so these hold the size of the last level loaded by any instance.
	/// </summary>
	public static int maxWidth;
	public static int maxHeight;
	public static int maxColor;
	
	/// <summary>
	/// Marks cells already claimed by a group during the flood fill; it is rebuilt for each level.
	/// </summary>
	private bool[,] done;
	
	/// <summary>
	/// Counts the groups in which some cell lies on grid row 0.
	/// </summary>
	private int packetNumberAttached;
	private bool packetNumberAttachedBool;
	
	public float resolutionTime3Stars;
	public float resolutionTime2Stars;

	private bool[] usedColors;

	private List<object> itemsDict;
	
	public int loadLevel(int actualLevel, float ballSize, float LINE_OUTSCREEN_UP, float LINE_DOWN_START_BUBBLE) {
		
		
		// The unboxing casts below, (int)(float), need the parser to yield numbers as boxed
		// floats.
		var dict = Json.Deserialize(packContent) as Dictionary<string, object>;
		
		List<object> levels =  dict["levels"] as List<object>;
		
		usedColors = new bool[8];
		
		
		
		Dictionary<string, object> levelDict = levels[actualLevel] as Dictionary<string, object>;
		
		maxWidth = (int)(float) levelDict["maxx"];
		maxHeight = (int)(float) levelDict["maxy"];
		maxColor = (int)(float) levelDict["maxc"];
		
		// usedColors has 8 slots.
		if(maxColor > 8) {
			maxColor = 8;
		}
		
		// For example, with ballSize 40 the start line sits 15 × 40 + 20 = 620 units below the
		// HUD.
		float LINE_DOWN_START_BUBBLE_new = GameManager.getUpUnderHud () - ballSize * 15 - ballSize * 0.5f;
		
		GameManager.instance.LINE_DOWN_START_BUBBLE = LINE_DOWN_START_BUBBLE_new;
		GameManager.instance.ARRAY_START_LINES = 15;
		
		itemsDict = levelDict["items"] as List<object>;
		
		for(int i = 0; i < maxHeight; i++) {
			for(int j = 0; j < maxWidth; j++) {
				int itemTypeAndAttach = (int)(float)itemsDict[i*maxWidth+j];
				
				if(itemTypeAndAttach != -1 && itemTypeAndAttach != -2) {
					GameManager.instance.createBubbleAndCast(15-i,j, getBubbleTypeFinal(getBubbleType(itemTypeAndAttach)), false);
					
				}
			}
		}
		
		
		// we count the number of usedColors
		
		maxColor = 0;
		
		// usedColors was filled as a side effect of decoding in the loop above, so this gives the
		// number of distinct colours actually placed.
		for(int i = 0; i < 8; i++) {
			if(usedColors[i]) {
				maxColor++;
			}
		}
		
		
		int totalBubbles = 0;
		int totalColors = maxColor;

		// Only decoded types 0–9 count as bubbles; specials (10–15) are left out.
		for(int i = 0; i < maxHeight; i++) {
			for(int j = 0; j < maxWidth; j++) {
				int itemTypeAndAttach = (int)(float)itemsDict[i*maxWidth+j];
				int type = getBubbleTypeFinal(getBubbleType(itemTypeAndAttach));
				
				if(itemTypeAndAttach != -1 && itemTypeAndAttach != -2 && 
				   type >= 0 && type < 10) {
					totalBubbles++;
				}
			}
		}

		
		
		//WE IMPLEMENT THE PROCESS OF DETECTION OF PACKETS

		
		
		
		
		int[] packetsSize = new int[100];
		
		packetNumberAttached = 0;
		packetNumberAttachedBool = false;
		
		int indexLine2 = 0;
		
		int[] bonus = new int[6];
		
		for(int i = 0; i <= 5; i++) {
			bonus[i] = 0;
		}
		
		
		
		done = new bool[maxHeight, maxWidth];
		
		for(int i=0;i<maxWidth;i++) {
			for(int j=0;j<maxHeight;j++) {
				done[j,i] = false;
			}
		}
		
		// The scan runs column by column. Each unclaimed colour cell starts a new group, and its
		// size is the cells the fill adds plus the cell itself.
		for(int i=0;i<maxWidth;i++) {
			for(int j=0;j<maxHeight;j++) {
				int itemTypeAndAttach = (int)(float)itemsDict[j*maxWidth+i];
				int type = getBubbleTypeFinal(getBubbleType(itemTypeAndAttach));
				
				if(itemTypeAndAttach == - 1 || itemTypeAndAttach == -2) continue;

				if(type < 10 && type >= 0) {
					if(!done[j,i]) {
						done[j,i] = true;
						packetNumberAttachedBool= false;
						int number = propagate(j, i, type, actualLevel) + 1;
						
						if(packetNumberAttachedBool) packetNumberAttached++;
						packetsSize[indexLine2] = number;
						indexLine2++;
					}
				}
				else if(type >= 10 && type <= 15) {
					// Specials are tallied by kind, in slots 0–5 for types 10–15.
					bonus[type-10]++;
				}
					
				
			}
		}
		
		calculateAverageTime (totalBubbles, totalColors, packetsSize, indexLine2, bonus, actualLevel);


		return maxWidth;
	}

	private void calculateAverageTime(int numberOfBubbles, int numberOfColors, int[] packets, int numberOfPackets, int[] bonus, int actualLevel) {
		if(numberOfColors > 5) numberOfColors = 5;

		// Example: 2 attached of 5 groups with 4 colours gives 2×1.5×4 + 3×0.5×0.9×4 = 17.4, times
		// 0.8 = 13.92. Two stars is then 16.704, and both are raised by 1.5 below level 10.
		resolutionTime3Stars = (packetNumberAttached*1.5f)*numberOfColors + (numberOfPackets - packetNumberAttached)*0.5f*0.9f*numberOfColors;
		resolutionTime3Stars *= 0.8f;

		resolutionTime2Stars = resolutionTime3Stars*1.2f;
		
		if(actualLevel < 10) {
			resolutionTime3Stars *= 1.5f;
			resolutionTime2Stars *= 1.5f;
		}
	}
	
	
	
	// return the number of propagation branches
	private int propagate(int line, int column, int type, int actualLevel) {
		// Returns how many cells were added to the group, not counting the starting cell.
		int size = 0;
		
		if(line == 0) packetNumberAttachedBool = true;
		
		int left, right, leftUp, rightUp, leftDown, rightDown;

		
		
		// Rows are offset, so the diagonal neighbours use column-1 on even lines and column+1 on
		// odd lines.
		if(line%2 == 0) {
			left = getBubbleType(line, column+1, actualLevel, type);
			right = getBubbleType(line, column-1, actualLevel, type);
			leftUp = getBubbleType(line-1, column, actualLevel, type);
			rightUp = getBubbleType(line-1, column-1, actualLevel, type);
			leftDown = getBubbleType(line+1, column, actualLevel, type);
			rightDown = getBubbleType(line+1, column-1, actualLevel, type);
			
		}
		else {
			left = getBubbleType(line, column+1, actualLevel, type);
			right = getBubbleType(line, column-1, actualLevel, type);
			leftUp = getBubbleType(line-1, column, actualLevel, type);
			rightUp = getBubbleType(line-1, column+1, actualLevel, type);
			leftDown = getBubbleType(line+1, column, actualLevel, type);
			rightDown = getBubbleType(line+1, column+1, actualLevel, type);
		}

		

		// Matching neighbours were already marked done by the lookups above, so the recursive
		// calls below cannot count them a second time.
		if(left == type ) size++;
		if(right == type) size++;
		if(leftUp == type) size++;
		if(rightUp == type) size++;
		if(leftDown == type) size++;
		if(rightDown == type) size++;

		
		if(line%2 == 0) {
			
			if(left == type) size += propagate(line, column+1, type, actualLevel);
			if(right == type) size+= propagate(line, column-1, type, actualLevel);
			if(leftUp == type) size+= propagate(line-1, column, type, actualLevel);
			if(rightUp == type) size+= propagate(line-1, column-1,  type, actualLevel);
			if(leftDown == type) size+= propagate(line+1, column,  type, actualLevel);
			if(rightDown == type) size+= propagate(line+1, column-1,  type, actualLevel);
			
		}
		else {

			if(left == type) size+= propagate(line, column+1, type, actualLevel);
			if(right == type) size+= propagate(line, column-1,  type, actualLevel);
			if(leftUp == type) size+= propagate(line-1, column, type, actualLevel);
			if(rightUp == type) size+= propagate(line-1, column+1, type, actualLevel);
			if(leftDown == type) size+= propagate(line+1, column, type, actualLevel);
			if(rightDown == type) size+= propagate(line+1, column+1, type, actualLevel);
			
		}
		
		return size;
	}
	
	private int getBubbleType(int line, int column, int actualLevel, int baseType) {
		if(line < 0 || line >= maxHeight || column < 0 || column >= maxWidth) {
			return -1;
		}
		else {
			// A cell is marked done only when it matches baseType, so non-matching cells stay free
			// for later groups.
			if(done[line, column]) {
				return -1;
			}
			else {
				int itemTypeAndAttach = (int)(float)itemsDict[line*maxWidth+column];
					
				int type = getBubbleTypeFinal(getBubbleType(itemTypeAndAttach));
				if(type >= 0 && type < 10 && type == baseType) {
					// we mark already done ball  to accelerate the process
					done[line, column] = true;
				}
				return type;
			}
		}
	}

	private int getBubbleTypeFinal(int id) {
		// Ids of 16 and above are clamped to 15, so every special falls inside the bonus slots
		// 10–15.
		if(id < 16) return id;
		else return 15;
	}

	
	public int getBubbleType(int x) {
		// Example: 0x00020005 has colour 5 and special 2, so it returns 12 when EXTREME is set.
		// The value 9 has no special part and folds to colour 3.
		long type = (x & 0x0000FFFF);
		long special =  (x & 0xFFFF0000) >> 16;
		if(special > 0) {
			
			if(EXTREME) {
				return (int) special + 10;
			}
			else {
				return (int) type;
			}
		}
		else if(special == 0){
			if((int) type == 8) type=2;
			if((int) type == 9) type=3;
			
			usedColors[type] = true;
			return (int) type;
		}
		else {
			return -1;
		}
	}
	
	
	void Start() {
		if(_instance == null) {
			_instance = this;
		}
	}
	
	public void loadPack(int current_pack) {
		
		
		// Pads to four digits: 7 gives "pack0007", 42 gives "pack0042", 123 gives "pack0123".
		string fileToLoad = "pack"+(current_pack < 10 ? "00" : (current_pack < 100 ? "0" : "") ) +"0"+current_pack;
		
		// If no text asset has that name, the cast yields null and reading .text throws.
		packContent = (Resources.Load(fileToLoad) as TextAsset).text;
		
		 
		
		clearActualLevel();
		
		
	}
	
	void clearActualLevel() {
	}

	void Update() {
		
	}
}

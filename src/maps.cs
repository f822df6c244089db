/// <summary>
/// The classic levels and their stored solutions (hints).
/// </summary>
public class maps {

	// foods[order]: what goods of that order eat, "order" or "order-mode" joined by "_";
	// mode 1 eats when the eaters are at least as many as the targets, mode 2 when more.
	public string[] foods = new string[] {
		"",
		"",
		"",
		"",
		"",
		"2",
		"5-2",
		"5_9",
		"2-1",
		"",
		"8"
	};

	// levels[i] = level i+1: seats, ports, then per good (ascending order): order, start port, notNeed.
	public int[][] levels = new int[][] {
		new int[] {1, 2, 2,1,0, 5,1,0, 7,1,0},
		new int[] {2, 2, 2,1,0, 2,1,0, 5,1,0, 7,1,0},
		new int[] {1, 3, 2,1,0, 5,1,0, 7,1,0},
		new int[] {2, 2, 2,1,0, 2,1,0, 8,1,0, 8,1,0, 10,1,0},
		new int[] {3, 3, 2,1,0, 2,1,0, 5,1,0, 7,1,0, 9,1,1},
		new int[] {2, 4, 2,1,0, 5,1,0, 6,1,0, 6,1,0}
	};

	// One row per state, each good's port in the order of the list above; row 0 is the start.
	int[][,] guides = new int[][,] {
		new int[,]{
{1,1,1},
{1,2,1},
{1,2,2},
{1,1,2},
{2,1,2},
{2,2,2}
},
		new int[,]{
{1,1,1,1},
{1,1,2,1},
{2,2,2,1},
{2,2,1,1},
{2,2,2,2}
},
		new int[,]{
{1,1,1},
{1,2,1},
{2,2,1},
{3,2,1},
{3,2,2},
{3,2,3},
{3,3,3}
},
		new int[,]{
{1,1,1,1,1},
{1,1,2,2,1},
{2,2,2,2,1},
{2,2,1,2,1},
{2,2,2,2,2}
},
		new int[,]{
{1,1,1,1,1},
{1,1,2,2,1},
{1,1,3,2,1},
{2,2,3,2,1},
{3,3,3,3,1}
},
		new int[,]{
{1,1,1,1},
{2,1,2,1},
{2,2,2,2},
{3,2,3,2},
{3,3,3,3},
{4,3,4,3},
{4,4,4,4}
}
	};

	public int[,] getMapGuide(int index){
		return guides [index];
	}
}

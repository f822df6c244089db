// The eating rules: gameControll's, seen in play when the boat leaves, and AICheckMap.eatedPort's.
using System.Linq;
using UnityEngine;
using Xunit;

public class ruleTests : player {
	[Theory]
	[InlineData(4, "good10 good8 btnMove", null, false)]	// mode 1: one 8 with two 2s
	[InlineData(4, "good8 good8_2 btnMove good8 good8_2 btnMove good2 good2_2 btnMove good2 good2_2 btnMove", "good2", true)]	// mode 1: two 8s, two 2s
	[InlineData(6, "good2 good6 btnMove", null, false)]	// mode 2: one 6 with one 5
	[InlineData(6, "good2 btnMove", "good5", true)]	// mode 2: two 6s with one 5
	[InlineData(5, "good2 good2_2 good5 btnMove", "good9", false)]	// 7 eats the notNeed 9
	[InlineData(5, "good2 good2_2 good5 btnMove good5 btnMove good7", "good9", false)]	// and then boards as any good
	public void whatIsLeftBehindIsEatenByItsMode(int lv, string taps, string eaten, bool lost) {
		level(lv);
		foreach (string n in taps.Split(' ')) run("tap " + n, "wait " + (n == "btnMove" ? 3 : 1.5));
		run("wait 3");
		gameControll gc = find("GC").GetComponent<gameControll>();
		Assert.Equal(gc.list_goods.Where(g => !g.activeSelf).Select(g => g.name), eaten == null ? new string[0] : new[] { eaten });
		Assert.Equal(lost, active("lose"));
		Assert.Equal(lost, gameControll.gamePause);
		Assert.All(gc.list_goods.Where(g => g.activeSelf && g.GetComponent<goodsControll>().onBoat), g => Assert.Equal(int.Parse(g.transform.parent.name), g.transform.FindChild("idle").GetComponent<SpriteRenderer>().sortingOrder));
	}

	// Goods "order:food" on port 1, the level's others on port 2.
	[Theory]
	[InlineData("4 5:4", false, false)]	// 4 without 3 keeps the port safe
	[InlineData("4 3 5:3", true, false)]	// with a 3, mode 0 eats
	[InlineData("1 5:1", false, true)]	// bread is marked eaten, the port counts safe
	[InlineData("1 2 5:2", false, false)]	// with bread nothing else is eaten
	[InlineData("11 5:11", true, false)]
	[InlineData("11 2 5:2", false, false)]	// with an 11 only its eaters count
	[InlineData("2 5:2-1", true, false)]	// mode 1: as many eaters
	[InlineData("2 5:2-2", false, false)]	// mode 2: not more eaters
	[InlineData("2 5:2-2 5:2-2", true, false)]
	public void thePortCheckOfTheSolver(string goods, bool eats, bool breadEaten) {
		level(5);
		AICheckMap ai = find("GC").GetComponent<AICheckMap>();
		string[] items = goods.Split(' ');
		for (int i = 0; i < ai.list_goods.Count; i++) {
			AIGoods a = ai.list_goods[i].GetComponent<AIGoods>();
			string[] f = i < items.Length ? items[i].Split(':') : new[] { "2" };
			a.order = int.Parse(f[0]);
			a.food = f.Length > 1 ? f[1] : "";
			a.port = i < items.Length ? 1 : 2;
		}
		Assert.Equal(eats, ai.eatedPort(1));
		Assert.Equal(breadEaten, ai.list_goods.Any(g => g.GetComponent<AIGoods>().eated));
	}
}

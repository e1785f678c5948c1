/*
 * Tests three game components directly, without a running player. A JSON loader must turn an array
 * into a list in the same order, whether it reads a string or a file. A 2D trigger must scale a
 * tagged player's first child by distance and restore it on exit. A drag handler must report a
 * unit direction from the drag start point and call its callbacks in order.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class ComponentTests
{
    /// <summary>
    /// Field names match the JSON keys, so the loader fills them by name.
    /// </summary>
    public class Item
    {
        public string name;
        public int count;
    }

    [Fact]
    public void JsonArrayFromFileOrStringBecomesAListInOrder()
    {
        string json = "[{\"name\":\"b\",\"count\":2},{\"name\":\"a\",\"count\":1}]";
        string file = Path.GetTempFileName();
        File.WriteAllText(file, json);
        // The same list is checked for both entry points, so the string loader and the file loader
        // must agree.
        foreach (List<Item> items in new[] { JsonToObject.JsonToObject_ByJsonContent<Item>(json), JsonToObject.JsonToObject_ByJsonFile<Item>(file) })
        {
            Assert.Equal(new[] { "b", "a" }, items.ConvertAll(i => i.name));
            Assert.Equal(new[] { 2, 1 }, items.ConvertAll(i => i.count));
        }
        File.Delete(file);
        // The file is gone by now, so the file loader must throw rather than return an empty list.
        Assert.Throws<FileNotFoundException>(() => JsonToObject.JsonToObject_ByJsonFile<Item>(file));
    }

    /// <summary>
    /// Builds a collider on an object tagged "Player" at the given x, with one child named "child"
    /// unless withChild is false, which is needed for the missing-child error case.
    /// </summary>
    static Collider2D Player(string name, float x, bool withChild = true)
    {
        GameObject player = new GameObject(name) { tag = "Player" };
        player.transform.position = new Vector3(x, 0, 0);
        if (withChild)
            new GameObject("child").transform.SetParent(player.transform);
        return player.AddComponent<Collider2D>();
    }

    [Fact]
    public void TriggerScalesThePlayersChildByDistanceAndRestoresItOnExit()
    {
        TrigerTest trigger = new GameObject("trigger").AddComponent<TrigerTest>();
        trigger.transform.position = new Vector3(100, 0, 0);
        Collider2D player = Player("2", 100);
        Transform child = player.transform.GetChild(0);
        // At distance 0 from the trigger the child's scale must be 2.4.
        trigger.OnTriggerStay2D(player);
        Assert.Equal(2.4f, child.localScale.y, 4);
        player.transform.position = new Vector3(180, 0, 0);
        trigger.OnTriggerStay2D(player);
        // At distance 80 the scale drops to 2.16, and at distance 400 it is 2; each step checks a
        // different axis, so together they cover all three.
        Assert.Equal(2.16f, child.localScale.x, 4);
        player.transform.position = new Vector3(-300, 0, 0);
        trigger.OnTriggerStay2D(player);
        Assert.Equal(2f, child.localScale.z, 4);
        player.transform.position = new Vector3(100, 0, 0);
        trigger.OnTriggerStay2D(player);
        // Exit must bring the scale back to 2 after the stay at distance 0 had raised it.
        trigger.OnTriggerExit2D(player);
        Assert.Equal(2f, child.localScale.x, 4);

        // A collider without the "Player" tag must leave the scale as it is.
        player.gameObject.tag = "Enemy";
        trigger.OnTriggerStay2D(player);
        Assert.Equal(2f, child.localScale.x, 4);
        // A player with no child must not throw; the error is written to the log, which is
        // captured and must name the player "3".
        string log = Scene.Log(() => trigger.OnTriggerStay2D(Player("3", 100, false)));
        Assert.Contains("[Error]  collider.gameObject name 子节点为0 3", log);
    }

    [Fact]
    public void DragCallbacksAndDirectionFromTheStartPoint()
    {
        UGUICallBack drag = new GameObject("stick").AddComponent<UGUICallBack>();
        List<string> calls = new List<string>();
        drag.OnBeginDragFunc = (t, e) => calls.Add("begin " + t.gameObject.name + " " + e.position.x);
        drag.OnDragFunc = (t, e) => calls.Add("drag " + e.position.x);
        drag.OnEndDragFunc = (t, e) => calls.Add("end " + e.position.x);
        drag.OnBeginDrag(new PointerEventData { position = new Vector2(100, 100) });
        // The offset (30, 40) from the start point (100, 100) has length 50, so the direction is
        // (0.6, 0.8).
        drag.OnDrag(new PointerEventData { position = new Vector2(130, 140) });
        Assert.Equal(0.6f, drag.horizontal, 4);
        Assert.Equal(0.8f, drag.vertical, 4);
        // Back at the start point the offset is zero, and horizontal must then be 0.
        drag.OnDrag(new PointerEventData { position = new Vector2(100, 100) });
        Assert.Equal(0f, drag.horizontal);
        // The offset (-10, 0) normalizes to (-1, 0).
        drag.OnDrag(new PointerEventData { position = new Vector2(90, 100) });
        Assert.Equal(-1f, drag.horizontal, 4);
        drag.OnEndDrag(new PointerEventData { position = new Vector2(90, 100) });
        // Ending the drag resets both axes to 0, and the callbacks must have been called in order
        // with each event's position.
        Assert.Equal(new[] { 0f, 0f }, new[] { drag.horizontal, drag.vertical });
        Assert.Equal(new[] { "begin stick 100", "drag 130", "drag 100", "drag 90", "end 90" }, calls);
    }
}

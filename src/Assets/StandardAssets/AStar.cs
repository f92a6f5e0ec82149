/*
 * Ties this ad panel's behavior to the shared native-ad panel base, with one setting changed.
 */
using System.Collections.Generic;

using TMXReader;

/// <summary>
/// マップ上の経路探索(A*)。上下左右に1マスずつ進む。
/// 通れるのは 床(0)、自分のマス(selfId)、ゴールのマスがgoalObjIdの時のゴール、
/// rivers指定時の川(2～100)。
/// </summary>
public class AStar
{
    /// <summary>
    /// DX and DY form pairs by index: d = 0 steps +y, 1 steps +x, 2 steps -y and 3 steps -x. This
    /// is the same order MapObject uses for rotate.
    /// </summary>
    private static readonly int[] DX = { 0, 1, 0, -1 };
    private static readonly int[] DY = { 1, 0, -1, 0 };

    /// <returns>start(含まない)からgoal(含む)までの経路。行けない時は空</returns>
    public List<Point2> StartAStar(Layer layer, Point2 start, Point2 goal, int selfId, int goalObjId, bool rivers)
    {
        List<Point2> result = new List<Point2>();
        // A start equal to the goal needs no steps, so the caller gets an empty list, the same as
        // for an unreachable goal.
        if (start.x == goal.x && start.y == goal.y)
        {
            return result;
        }
        if (!layer.IsInside(start.x, start.y) || !layer.IsInside(goal.x, goal.y))
        {
            return result;
        }
        // The goal is tested as its own goal, so it passes if it is floor, this object, an object
        // whose id equals goalObjId, or a river when rivers is set; otherwise the search is
        // skipped.
        if (!CanEnter(layer, goal, goal, selfId, goalObjId, rivers))
        {
            return result;
        }

        int width = layer.Width;
        int size = width * layer.Height;
        int[] gScore = new int[size];
        int[] parent = new int[size];
        bool[] closed = new bool[size];
        // int.MaxValue in gScore marks a cell not reached yet, and -1 in parent marks a cell with
        // no predecessor.
        for (int i = 0; i < size; i++)
        {
            gScore[i] = int.MaxValue;
            parent[i] = -1;
        }

        int startIndex = start.y * width + start.x;
        int goalIndex = goal.y * width + goal.x;
        gScore[startIndex] = 0;
        List<int> open = new List<int>();
        open.Add(startIndex);

        while (open.Count > 0)
        {
            // f = g + h が最小のノードを選ぶ(同じならhが小さい方)
            int best = 0;
            // The scan is linear in the open list per pop. On equal f, the cell closer to the goal
            // wins, which favours cells heading straight at the goal.
            for (int i = 1; i < open.Count; i++)
            {
                int fi = gScore[open[i]] + Heuristic(open[i], goal, width);
                int fb = gScore[open[best]] + Heuristic(open[best], goal, width);
                if (fi < fb || (fi == fb && Heuristic(open[i], goal, width) < Heuristic(open[best], goal, width)))
                {
                    best = i;
                }
            }
            int current = open[best];
            open.RemoveAt(best);
            // The goal's parent was set when it was pushed, so stopping on the first pop keeps a
            // shortest path. With unit costs and Manhattan distance, no cheaper route can remain.
            if (current == goalIndex)
            {
                break;
            }
            if (closed[current])
            {
                continue;
            }
            closed[current] = true;

            // Turns the flat index back into coordinates. For example, index 23 with width 10
            // gives (3, 2).
            int cx = current % width;
            int cy = current / width;
            for (int d = 0; d < 4; d++)
            {
                Point2 next = new Point2(cx + DX[d], cy + DY[d]);
                if (!layer.IsInside(next.x, next.y))
                {
                    continue;
                }
                int nextIndex = next.y * width + next.x;
                if (closed[nextIndex] || !CanEnter(layer, next, goal, selfId, goalObjId, rivers))
                {
                    continue;
                }
                // Every step costs 1, so gScore is the number of steps from start.
                int g = gScore[current] + 1;
                if (g < gScore[nextIndex])
                {
                    gScore[nextIndex] = g;
                    parent[nextIndex] = current;
                    // Each index sits in the open list at most once. A lowered gScore takes effect
                    // without re-adding, because f is recomputed from gScore on every scan.
                    if (!open.Contains(nextIndex))
                    {
                        open.Add(nextIndex);
                    }
                }
            }
        }

        // The goal differs from start here, so a missing parent means the goal was never reached.
        if (parent[goalIndex] < 0)
        {
            return result;
        }
        // Walks parents back from the goal and stops before start, so start is excluded and the
        // goal is included. For example, start (0,0) and goal (2,0) on open floor collect
        // (2,0),(1,0), reversed to (1,0),(2,0).
        for (int i = goalIndex; i != startIndex; i = parent[i])
        {
            result.Add(new Point2(i % width, i / width));
        }
        result.Reverse();
        return result;
    }

    /// <summary>
    /// そのマスに入れるか。MapObjectの移動中の判定にも使う。
    /// </summary>
    public static bool CanEnter(Layer layer, Point2 p, Point2 goal, int selfId, int goalObjId, bool rivers)
    {
        if (!layer.IsInside(p.x, p.y))
        {
            return false;
        }
        int tile = layer.Get(p.x, p.y);
        if (tile == 0 || tile == selfId)
        {
            return true;
        }
        // Entering a cell that holds goalObjId is allowed only at the goal position, so a path may
        // end on that object but never pass through another cell with the same value.
        if (p.x == goal.x && p.y == goal.y && tile == goalObjId)
        {
            return true;
        }
        // Values 2 to 100 pass only when rivers is set. Walls (1) and every other value not
        // matched above block the cell.
        return rivers && tile >= 2 && tile <= 100;
    }

    /// <summary>
    /// Manhattan distance from the index's cell to the goal. For example, index 7 with width 5 is
    /// (2,1); against goal (0,3) it gives 2 + 2 = 4.
    /// </summary>
    private static int Heuristic(int index, Point2 goal, int width)
    {
        int dx = index % width - goal.x;
        int dy = index / width - goal.y;
        return (dx < 0 ? -dx : dx) + (dy < 0 ? -dy : dy);
    }
}

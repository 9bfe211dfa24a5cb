using System;
using UnityEngine;

/// <summary>
/// Hidden grid maze: rows of chars, '#' wall, 'S' start, 'G' goal, anything else path.
/// </summary>
public class MazeOfMemory : MonoBehaviour
{
    public string[] grid;
    public Transform walker;
    public float cellSize;
    public event Action UnlockEvent;
    public event Action crashEvent;

    private int startX;
    private int startY;
    private int x;
    private int y;
    private Vector3 origin;

    private void Awake()
    {
        for (int row = 0; row < grid.Length; row++)
        {
            int col = grid[row].IndexOf('S');
            if (col >= 0)
            {
                startX = col;
                startY = row;
            }
        }
        x = startX;
        y = startY;
        // The walker starts placed on the start cell.
        origin = walker.position;
    }

    public void MoveUp()
    {
        Move(0, -1);
    }

    public void MoveDown()
    {
        Move(0, 1);
    }

    public void MoveLeft()
    {
        Move(-1, 0);
    }

    public void MoveRight()
    {
        Move(1, 0);
    }

    private void Move(int dx, int dy)
    {
        int nx = x + dx;
        int ny = y + dy;
        // Leaving the grid or hitting a wall is a crash and starts the walk over.
        if (ny < 0 || ny >= grid.Length || nx < 0 || nx >= grid[ny].Length || grid[ny][nx] == '#')
        {
            x = startX;
            y = startY;
            walker.position = origin;
            if (crashEvent != null)
                crashEvent();
            return;
        }
        x = nx;
        y = ny;
        walker.position = origin + new Vector3((x - startX) * cellSize, -(y - startY) * cellSize, 0);
        if (grid[y][x] == 'G' && UnlockEvent != null)
            UnlockEvent();
    }
}

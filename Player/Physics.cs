// The physics engine's part of the Unity player, as far as the game needs it: the dragon ball's way down the board of Search_Phone.
using UnityEngine;

static class Physics
{
    // The board: one divider on row 0 (Cube00), r+1 dividers on rows 1..3 (Cube10..Cube33), and five slots below (Cube0..Cube4).
    // A ball that leaves divider k of a row meets divider k (moving left) or k+1 (moving right) of the next row.
    const float StepSeconds = 0.3f;
    static Rigidbody ball;
    static int row, k;
    static float elapsed;

    /// <summary>Called once a frame: once the ball's rigidbody is woken, delivers its trigger and collision messages row by row.</summary>
    public static void Step(float deltaTime)
    {
        GameObject go = Application.loadedLevelName == "Search_Phone" ? Engine.FindPath("fireball") : null;
        Rigidbody body = go == null ? null : Engine.Existing<Rigidbody>(go);
        if (body != ball) { ball = body; row = 0; k = 0; elapsed = 0; }
        if (body == null || body.sleeping || row > 4) return;
        elapsed += deltaTime;
        if (elapsed < StepSeconds) return;
        elapsed = 0;
        if (row > 0 && body.velocity.x > 0) k++;
        if (row < 4)
            go.SendMessage("OnTriggerExit", Collider("Cube" + (row == 0 ? "00" : row.ToString() + k)));
        else
            go.SendMessage("OnCollisionEnter", new Collision { collider = Collider("Cube" + k) });
        row++;
    }

    static Collider Collider(string name)
    {
        return GameObject.Find(name).GetComponent<BoxCollider>();
    }
}

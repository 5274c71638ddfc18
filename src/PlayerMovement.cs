/*
 * Applies an upward impulse of 7.5 on Jump and allows one jump until any collision, ground or
 * otherwise, clears isjumping.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    public Rigidbody2D Body;
    private bool isjumping;
    
    public void Jump()
    {
        if (!isjumping)
        {
            Body.AddForce(new Vector2(0, 7.5f), ForceMode2D.Impulse);
        
            isjumping = true;
        }
        
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        isjumping = false;
    }
}

using UnityEngine;

public class InterceptCalculator 
{
    /// <summary>
    /// Returns the point to aim at. Because a stationary target and an unhittable one both give t =
    /// 0, either case returns the current target position.
    /// </summary>
    static public Vector3 FirstOrderIntercept ( Vector3 shooterPosition, Vector3 shooterVelocity, float shotSpeed, Vector3 targetPosition, Vector3 targetVelocity )
    {
        // Where is the target (relatively speaking) ?
        Vector3 targetRelativePosition
            = targetPosition - shooterPosition;
                                                                               
        // What is the relative velocity ?
        Vector3 targetRelativeVelocity
            = targetVelocity - shooterVelocity;
                                                                  
        // Get the time to intercept from that.
        float t = FirstOrderInterceptTime(shotSpeed,
                                                            targetRelativePosition,
                                                            targetRelativeVelocity);
                                                                      
        // The position at shot speed is the position of the target
        // plus how far it moved when we computed the interceptTime.
        return targetPosition + t*(targetRelativeVelocity);
    }
    
    /// <summary>
    /// Returns a time in position units divided by speed units. Example: x = (10,0,0), V = (0,1,0),
    /// s² = 2 gives b = -1 and det = 400, so t1 = 10, and (10,10,0) lies 14.14 = 1.414 × 10 away.
    /// </summary>
    static public float FirstOrderInterceptTime
    ( float shotSpeed,
      Vector3 targetRelativePosition, Vector3 targetRelativeVelocity )
    {
        // Derivation:
        // |x+V*t|=s*t for interception position
        //   |x+V*t|^2 = (s*t)^2
        //   (x.x+2*V*t+V.V*t^2) - s*s*t*t = 0
        //     x.x + 2*x.V*t + V.V*t*t - s*s*t*t = 0
        //     x.x + 2*x.V*t + t*t*(V.V-s*s)     = 0
        //   quadratic solution has two roots
        //     t = (-2*x.V +- sqrt((2*x.V)^2 - 4*(V.V - s*s)*(x.x)))/(2*(V.V - s*s)
        //   pull out a -2 and simplify
        //     t = (-x.V +- sqrt((x.V)^2 - (V.V - s*s)*(x.x)))/(V.V - s*s)
        // But if (V.V - s*s) == 0.0 (or near zero),
        //     then (use this in place of the above)
        //     t = -x.x/(2*x.V)
        // The smaller positive root is where the target will be when the projectile reaches that point


        // get square of target velocity magnitude
        // this is the square of the thing that's added to t*t
        float a = targetRelativeVelocity.sqrMagnitude;

        // if there is no target velocity, then we have an easy solution
        // We could leave this out, since the math still works out, but this
        // way we avoid some divides by zero and other math weirdness.
        if( a < 0.001f )
        {
            // A zero result means "aim at the target as it is now".
            return 0.0f;
        }

        // get square of shoot speed
        float s2 = shotSpeed*shotSpeed;

        //The part inside the sqrt is
        //x.V^2-(V.V-s*s)*x.x
        //is multiplied by 2 everywhere, but simplify by factoring out a two before starting
        // if b is zero, we cannot divide by zero so we have to do it in two steps
        float b = a - s2;

        // if B is zero (or really small) then we have an easier quadratic to solve
        if( Mathf.Abs(b) < 0.001f )
        {
            Debug.Log(1);
            // When the target recedes, c is negative and is clamped to 0.
            float c = -targetRelativePosition.sqrMagnitude/(2f*Vector3.Dot(targetRelativeVelocity,targetRelativePosition));
            return Mathf.Max(c,0f);
        }

        // it cannot be zero now, we can safely divide by it
        // these are repeated throughout the solution

        float A2 = 2.0f * Vector3.Dot(targetRelativeVelocity,targetRelativePosition);

        float C = targetRelativePosition.sqrMagnitude;

        // Compute the determinant: (A2*A2 - 4.f*B*C)
        //   If det is negative, then we're firing at a target that
        //   we cannot hit
        // A2 = A*2
        float det = (A2 * A2 - 4f * b * C);

        // Two real roots: at least one can be negative, so only a positive time is wanted.
        if( det > 0f )   //********* NOTE == 0.0 has its own set of solutions.
        {
            // get the roots
            float root = Mathf.Sqrt(det);

            float t0 = (-A2 + root) / (2.0f * b);
            float t1 = (-A2 - root) / (2.0f * b);
                                      
            // If they are both positive, take the smaller
            // If one positive, return the positive one
            if( t0 > 0.0f )
            {
                if( t1 > 0.0f )
                {
                    // both positive, return min
                    return Mathf.Min(t0,t1);
                }else
                {
                    // only t0 posiive
                    return t0;
                }
            } else
            {
                // t0 is not positive, so use t1 if it is positive; both negative: never hit
                return Mathf.Max(t1, 0f);
            }
        }else if( det < 0f )
        {
            // No real root: the shot can never catch the target, and the same 0 as the stationary
            // case is returned.
            return 0;
        }else // det == 0.0
        {
            // Only one solution, A/(2*B).  But if the x.V part ((b/2)/(a/2)) is negative,
            // then that means the point is traveling away and we'll never hit it
            return Mathf.Max(-A2/(2.0f*b),0f);
        }
    }
}

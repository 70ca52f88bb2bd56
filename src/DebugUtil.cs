/*
 * Wraps Unity's console logging so messages are written only in development builds unless the
 * caller passes forceRelease, and copies each message to an on-screen LogDisplayer when one
 * exists. Every logging method uses the same gate, Debug.isDebugBuild or forceRelease, and the
 * Break variants pause the editor after logging. The other helpers do not depend on each other:
 * they draw wireframe boxes, probe space with physics casts, test rectangle overlap, measure
 * managed memory, build hierarchy path strings and draw a modal alert from OnGUI.
 */
using UnityEngine;
using System;

public class DebugUtil
{ 
    public static void Log( object szLog , bool forceRelease = false )
    {
        // In a release build nothing is logged unless forceRelease is true; in a development build
        // the flag changes nothing.
        if( Debug.isDebugBuild == true || forceRelease == true ) {
            Debug.Log( szLog );
            // For a null message the null-conditional passes a null string to ScreenLog instead of
            // throwing, while Debug.Log still prints the null message to the console.
            ScreenLog( szLog?.ToString() );
        }
    }
    public static void Error( object szLog , bool forceRelease = false )
    {
        if( Debug.isDebugBuild == true || forceRelease == true ) {
            Debug.LogError( szLog );
            ScreenLog( szLog?.ToString() );
        }
    }
    public static void Warning( object szLog , bool forceRelease = false )
    {
        if( Debug.isDebugBuild == true || forceRelease == true ) {
            Debug.LogWarning( szLog );
            ScreenLog( szLog?.ToString() );
        }
    }
    public static void Exception( Exception e , bool forceRelease = false )
    {
        if( Debug.isDebugBuild == true || forceRelease == true ) {
            Debug.LogException( e );
            // Exception.ToString includes the exception type, message and stack trace, so the
            // on-screen copy carries the full trace.
            ScreenLog( e.ToString() );
        }
    }
    public static void DebugBreak( bool forceRelease = false )
    {
        if( Debug.isDebugBuild == true || forceRelease == true ) {
            // Debug.DebugBreak breaks into an attached native debugger, whereas Break below pauses
            // the editor's play mode.
            Debug.DebugBreak();
        }
    }
    public static void Break( bool forceRelease = false )
    {
        if( Debug.isDebugBuild == true || forceRelease == true ) {
            Debug.Break();
        }
    }

    public static void LogDebugBreak( object szLog , bool forceRelease = false )
    {
        if( Debug.isDebugBuild == true || forceRelease == true ) {
            // Log applies the same gate with the same flag, so inside this branch it always logs
            // and also echoes the message to the screen.
            Log( szLog , forceRelease );
            Debug.DebugBreak();
        }
    }
    public static void LogBreak( object szLog , bool forceRelease = false )
    {
        if( Debug.isDebugBuild == true || forceRelease == true ) {
            Debug.Log( szLog );
            ScreenLog( szLog?.ToString() );
            Debug.Break();
        }
    }
    public static void WarningBreak( object szLog , bool forceRelease = false )
    {
        if( Debug.isDebugBuild == true || forceRelease == true ) {
            Debug.LogWarning( szLog );
            ScreenLog( szLog?.ToString() );
            Debug.Break();
        }
    }
    public static void ErrorBreak( object szLog , bool forceRelease = false )
    {
        if( Debug.isDebugBuild == true || forceRelease == true ) {
            Debug.LogError( szLog );
            ScreenLog( szLog?.ToString() );
            Debug.Break();
        }
    }
    public static void ExceptionBreak( Exception e , bool forceRelease = false )
    {
        if( Debug.isDebugBuild == true || forceRelease == true ) {
            Debug.LogException( e );
            ScreenLog( e.ToString() );
            Debug.Break();
        }
    }

    public static void ScreenLog( string szLog )
    {
        // With no LogDisplayer instance, messages reach only the console and nothing is thrown.
        if( LogDisplayer.Instance != null ) {
            LogDisplayer.Instance.ScreenLog( szLog );
        }
    }

    public static void DrawBox( Vector3 center , Vector3 size , Color color )
    {
        // Adding 1 to a corner index moves it to +x, adding 2 moves it to -z and adding 4 moves it
        // to -y. For example, center (0,0,0) and size (2,4,6) give corner 0 = (-1,2,3) and corner
        // 7 = (1,-2,-3).
        Vector3[] points = new Vector3[8];

        points[0].x = center.x - size.x / 2;
        points[0].y = center.y + size.y / 2;
        points[0].z = center.z + size.z / 2;

        points[1].x = center.x + size.x / 2;
        points[1].y = center.y + size.y / 2;
        points[1].z = center.z + size.z / 2;

        points[2].x = center.x - size.x / 2;
        points[2].y = center.y + size.y / 2;
        points[2].z = center.z - size.z / 2;

        points[3].x = center.x + size.x / 2;
        points[3].y = center.y + size.y / 2;
        points[3].z = center.z - size.z / 2;

        points[4].x = center.x - size.x / 2;
        points[4].y = center.y - size.y / 2;
        points[4].z = center.z + size.z / 2;

        points[5].x = center.x + size.x / 2;
        points[5].y = center.y - size.y / 2;
        points[5].z = center.z + size.z / 2;

        points[6].x = center.x - size.x / 2;
        points[6].y = center.y - size.y / 2;
        points[6].z = center.z - size.z / 2;

        points[7].x = center.x + size.x / 2;
        points[7].y = center.y - size.y / 2;
        points[7].z = center.z - size.z / 2;

        // Draws the top ring 0-1-3-2, then the four vertical edges, then the bottom ring 4-5-7-6.
        // No duration is passed, so each line lasts a single frame and must be redrawn every frame
        // to stay visible.
        Debug.DrawLine( points[0] , points[1] , color );
        Debug.DrawLine( points[1] , points[3] , color );
        Debug.DrawLine( points[3] , points[2] , color );
        Debug.DrawLine( points[2] , points[0] , color );

        Debug.DrawLine( points[0] , points[4] , color );
        Debug.DrawLine( points[1] , points[5] , color );
        Debug.DrawLine( points[3] , points[7] , color );
        Debug.DrawLine( points[2] , points[6] , color );

        Debug.DrawLine( points[4] , points[5] , color );
        Debug.DrawLine( points[5] , points[7] , color );
        Debug.DrawLine( points[7] , points[6] , color );
        Debug.DrawLine( points[6] , points[4] , color );
    }
    /// <summary>
    /// Draws the same twelve edges by index as the overload above, so the box gives a correct
    /// wireframe only if its indexer numbers corners the same way.
    /// </summary>
    public static void DrawBox( Box3D box , Color color )
    {
        Debug.DrawLine( box[0] , box[1] , color );
        Debug.DrawLine( box[1] , box[3] , color );
        Debug.DrawLine( box[3] , box[2] , color );
        Debug.DrawLine( box[2] , box[0] , color );

        Debug.DrawLine( box[0] , box[4] , color );
        Debug.DrawLine( box[1] , box[5] , color );
        Debug.DrawLine( box[3] , box[7] , color );
        Debug.DrawLine( box[2] , box[6] , color );

        Debug.DrawLine( box[4] , box[5] , color );
        Debug.DrawLine( box[5] , box[7] , color );
        Debug.DrawLine( box[7] , box[6] , color );
        Debug.DrawLine( box[6] , box[4] , color );
    }
    /// <summary>
    /// Casts one line up each of the four vertical edges of the box spanned by inf and sup, and
    /// returns true on the first hit. A collider that lies inside the box without crossing one of
    /// those edges is not reported.
    /// </summary>
    public static bool testCollide( Vector3 inf , Vector3 sup , int layerMask )
    {
        Vector3[] top = new Vector3[4];
        Vector3[] bottom = new Vector3[4];

        top[0] = new Vector3( inf.x , sup.y , sup.z );
        top[1] = new Vector3( sup.x , sup.y , sup.z );
        top[2] = new Vector3( inf.x , sup.y , inf.z );
        top[3] = new Vector3( sup.x , sup.y , inf.z );

        bottom[0] = new Vector3( inf.x , inf.y , sup.z );
        bottom[1] = new Vector3( sup.x , inf.y , sup.z );
        bottom[2] = new Vector3( inf.x , inf.y , inf.z );
        bottom[3] = new Vector3( sup.x , inf.y , inf.z );

        for( int index = 0; index < 4; index++ ) {
            if( Physics.Linecast( bottom[ index ] , top[ index ] , layerMask ) == true ) {
                return true;
            }
        }
        return false;
    }
    public static bool testCollideCapsule( Vector3 inf , Vector3 sup , int layerMask )
    {
        // Example: inf (0,0,0) and sup (2,3,2) give radius 1 and a real radius of about 1.414,
        // with end centers (1,0,1) and (1,3,1). The x extent sets the offset on both x and z.
        // Because CheckCapsule centers its spheres on the end points, the tested volume reaches
        // about 1.414 below inf.y and above sup.y.
        float height = sup.y - inf.y;
        float sizeX = sup.x - inf.x;
        float radius = sizeX * 0.5f;

        float realRaius = Mathf.Sqrt( radius * radius + radius * radius );

        Vector3 bottom = inf;
        bottom.x = bottom.x + radius;
        bottom.z = bottom.z + radius;

        Vector3 top = bottom;
        top.y = top.y + height;

        return Physics.CheckCapsule( bottom , top , realRaius , layerMask );
    }

    /// <summary>
    /// a and b are struct copies, so normalizing them leaves the caller's rects unchanged. The
    /// comparisons are strict, so rects that only share an edge (x 0–10 and x 10–20) do not
    /// intersect.
    /// </summary>
    public static bool intersectRect( Rect a , Rect b )
    {
        FlipNegative( ref a );
        FlipNegative( ref b );

        bool xoverlap = a.xMin < b.xMax;
        bool xoverlap2 = a.xMax > b.xMin;

        bool yoverlap = a.yMin < b.yMax;
        bool yoverlap2 = a.yMax > b.yMin;

        if( xoverlap && xoverlap2 && yoverlap && yoverlap2 ) {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Makes a negative size positive and moves the origin to the other edge. For example, x 10
    /// with width -4 becomes x 6 with width 4, which covers the same 6–10 span.
    /// </summary>
    public static void FlipNegative( ref Rect r )
    {
        if( r.width < 0 ) {
            r.x -= ( r.width = r.width * -1 );
        }
        if( r.height < 0 ) {
            r.y -= ( r.height = r.height * -1 );
        }
    }

    /// <summary>
    /// Forces a full garbage collection first, then returns the number of bytes currently allocated
    /// on the managed heap; native memory is not counted.
    /// </summary>
    public static long availableMemeory()
    {
        return System.GC.GetTotalMemory( true );
    }
    public static long LogAvailableMemeory()
    {
        long lMemSize = availableMemeory();
        // Unlike the logging wrappers, this always writes to the console, whatever the build type,
        // and never echoes to the screen.
        Debug.Log( "Available Memory = " + lMemSize );
        return lMemSize;
    }

    /// <summary>
    /// Walks up to the root and prepends each parent's name, so Leaf under Mid under Root yields
    /// "Root/Mid/Leaf"; trans must not be null.
    /// </summary>
    public static string GetHierarchyFullPath( Transform trans )
    {
        Transform target = trans;
        string hierarchyPath = target.name;
        while( target.parent != null ) {
            target = target.parent;
            hierarchyPath = target.name + "/" + hierarchyPath;
        }

        return hierarchyPath;
    }

    /// <summary>
    /// Must be called from OnGUI, and each call draws the alert for the current GUI event. Clicking
    /// OK clears the caller's string through the ref, so the alert stops drawing from the next call
    /// on; a null or empty message draws nothing.
    /// </summary>
    public static void ProcAlert( ref string strAlertMsg )
    {
        if( string.IsNullOrEmpty( strAlertMsg ) == true ) {
            return;
        }

        int windowWidth = 300;
        int windowHeight = 150;

        // At 1334 by 750 the window's top-left corner is (517, 300) and the button's is (627,
        // 420), 10 pixels above the window's bottom edge.
        int windowCenterX = ( Screen.width - windowWidth ) / 2;
        int windowCenterY = ( Screen.height - windowHeight ) / 2;

        int buttenWidth = 80;
        int buttenHeight = 20;

        int buttenCenterX = ( Screen.width - buttenWidth ) / 2;
        int buttenCenterY = windowCenterY + windowHeight - buttenHeight - 10;

        GUIStyle contentStyle = new GUIStyle();
        contentStyle.alignment = TextAnchor.MiddleCenter;
        contentStyle.normal.textColor = Color.white;

        GUI.Label( new Rect( windowCenterX , windowCenterY , windowWidth - 20 , windowHeight - 40 ) , strAlertMsg , contentStyle );
        GUI.Box( new Rect( windowCenterX , windowCenterY , windowWidth , windowHeight ) , string.Empty );

        if( GUI.Button( new Rect( buttenCenterX , buttenCenterY , buttenWidth , buttenHeight ) , "OK" ) ) {
            strAlertMsg = string.Empty;
        }
    }
}

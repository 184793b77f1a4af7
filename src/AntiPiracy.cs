using UnityEngine;

/// <summary>
/// Anti-piracy.
/// This script checks the URL where the build is hosted.  If the URL isn't 
/// a permitted URL it redirects to another site that you specify, typically
/// a site that walks people through the process of obtaining a licensed copy
/// of your game.
/// </summary>
public class AntiPiracy: MonoBehaviour
{
	public bool	m_testAtStartup;			///< If checked the script will test on startup.

	public bool	m_permitLocalHost;			///< If checked localhost is permitted.  This is appropriate for local playtesting.
	public string[]	m_permittedRemoteHosts;	///< A list of permitted remote hosts. (The active list.)
	public string[]	m_permittedLocalHosts;	///< A list of permitted local hosts.  (Defaults to WEBPLAYER only remote default is empty.)
	public string 	m_bounceToURL;			///< The URL to bounce users to if the site is not permitted.

	/// <summary>
	/// Runs when the component is added or reset in the editor; the remote host list is not set
	/// here.
	/// </summary>
	void Reset()
	{
		m_testAtStartup = true;
		
		m_permitLocalHost = true;

		m_permittedLocalHosts = new string[]
		{
			"file://",
			"http://localhost/",
			"http://localhost:",
			"https://localhost/",
			"https://localhost:"
		};
		
	}
	
	void Start ()
	{
		PiracyCheck();
	}
	
	bool IsValidHost( string[] hosts )
	{
		if( Debug.isDebugBuild )
		{
			System.Text.StringBuilder	builder = new System.Text.StringBuilder();
			
			builder.Append( "Checking against list of hosts: " );
			foreach( string host in hosts )
			{
				builder.Append( host );
				builder.Append( "," );
			}
		}
		
		foreach( string host in hosts )
		{
			if( Application.absoluteURL.IndexOf( host ) == 0 )
			{
				return true;
			}
		}
		
		return false;
	}
	
	public bool IsValidLocalHost()
	{
		if( m_permitLocalHost == true )
		{
			// Local hosts count only while m_permitLocalHost is checked.
			return IsValidHost( m_permittedLocalHosts );
		}
		
		return false;
	}
	
	public bool IsValidRemoteHost()
	{
		return IsValidHost( m_permittedRemoteHosts );
	}

	public void Bounce()
	{
		Application.OpenURL( m_bounceToURL );
	}
	
	public bool IsValidHost()
	{
		if( IsValidLocalHost() == true )
		{
			return true;
		}
		if( IsValidRemoteHost() == true )
		{
			return true;
		}
		
		return false;
	}
	
	private string CompileHosts( string[] permittedHosts )
	{
		System.Text.StringBuilder	builder = new System.Text.StringBuilder();
		
		for( int r = 0; r < permittedHosts.Length; ++r )
		{
			builder.Append( "(document.location.host != '" );

			string	host = permittedHosts[r];
			// Strips the scheme because document.location.host carries none; any path left in the
			// entry stays in the compared string.
			if( host.IndexOf( "http://" ) == 0 )
			{
				host = host.Substring( 7 );
			}
			else if( host.IndexOf( "https://" ) == 0 )
			{
				host = host.Substring( 8 );
			}
			
			builder.Append( host );
			builder.Append( "')" );

			if( r < permittedHosts.Length - 1 )
			{
				builder.Append( " && " );
			}
		}
		
		return builder.ToString();
	}

	void CheckWithJavaScript()
	{
		System.Text.StringBuilder	builder = new System.Text.StringBuilder();
		
		builder.Append( "if (" );
		
		if( m_permitLocalHost == true )
		{
			// In-page check also accepts a host of 'localhost' and the empty host that file URLs
			// give.
			builder.Append( "(document.location.host != 'localhost') && (document.location.host != '')" );

			if( m_permittedRemoteHosts.Length > 0 )
			{
				builder.Append( " && " );
			}
		}
		
		builder.Append( CompileHosts( m_permittedRemoteHosts ) );
		
		builder.Append( "){ document.location='" );
		
		builder.Append( m_bounceToURL );
		
		builder.Append( "'; }" );
		
		Application.ExternalEval( builder.ToString() );
	}
	
	public void PiracyCheck()
	{
		// Only web player builds are checked; every other platform returns at once.
		if(	(Application.platform != RuntimePlatform.OSXWebPlayer)
		&&	(Application.platform != RuntimePlatform.WindowsWebPlayer) )
		{
			return;
		}

		// Fails the URL prefix test, so redirect now; otherwise the page's own host is checked
		// again in JavaScript.
		if( IsValidHost() == false )
		{
			Bounce();
		}
		else
		{
			CheckWithJavaScript();
		}
	}
}

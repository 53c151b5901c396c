using UnityEngine;

/// <summary>
/// Value type, so copies duplicate fields but share one profilePic texture.
/// </summary>
public struct FacebookScore
{
    //Player the score belongs to's ID
    public string userID;

    //Score value
    public int scoreValue;

    //Profile picture
    public Texture profilePic;

    public string userName;
}

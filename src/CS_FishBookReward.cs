/*
 * Adds a long fish_book_idx and an int grade to CS_Base.
 */
using System;

[Serializable]
public class CS_FishBookReward : CS_Base
{
    public long fish_book_idx;
    public int grade;
}

/*
 * Serializable record of a book: its key, title and body text.
 */
using System;

[Serializable]
public class BookInfo
{
	public string key;

	public string title;

	public string body;
}

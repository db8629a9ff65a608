/*
 * Single read-only int Id for objects told apart by number.
 */
namespace App.Sequences;
internal interface IIdentified
{
	int Id { get; }
}

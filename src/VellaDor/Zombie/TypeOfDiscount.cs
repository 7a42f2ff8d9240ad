/*
 * Int enum of discount sizes: small 0, medium 1, big 2.
 */
namespace VellaDor.Zombie
{
	public enum TypeOfDiscount
	{
		small, 
		medium, 
		big
	}
}

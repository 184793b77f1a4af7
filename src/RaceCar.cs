/*
 * Pairs a car name with a points value and orders cars by ascending points, so sorting RaceCar
 * objects puts the lowest score first.
 */
using UnityEngine;
using System;


class RaceCar: IComparable{
		public string  Name;
		public float Number;

		public RaceCar(float Number, string Name){
			this.Name = Name;
			this.Number = Number;
		}
		
		public override string ToString()
		{
			return "Points: " + Number + " , Car: "  + Name;
		}
		
		public int Compare(object lhs, object rhs)
		{
			// Both casts throw InvalidCastException if either argument is not a RaceCar.
			RaceCar car1 = (RaceCar) lhs;
			RaceCar car2 = (RaceCar) rhs;
			
			if(car1.Number < car2.Number) return -1;
			if(car1.Number > car2.Number) return 1;
			
			return 0;
		}
		
		public int CompareTo(object rhs){
			return Compare(this, rhs);
		}
		
}

using System;
using Microsoft.Xna.Framework;

namespace JuegoElectrico
{
    public class Car
    {
        public PiezaPista Piece;
        public PiezaPista StartPiece;
        public float Progress, StartProgress;
        public int Lane;
        public float Distance, Speed, Acceleration, CrashTime;
        public float Skid;
        public int State;
        public Vector3 CrashPosition, CrashVelocity;
        public double StateTime;
        public bool Reversed;
        public float Heading, TrackHeading, CrashHeading;
        public float YawRate, LastHeading, EnginePower, BrakePower, TopSpeed, Mass, Grip, MaxYawRate;
        public CarType Type;
        public float EngineForce, BrakeForce;
        public Vector2 SkidOffset;
        public float Pitch;
        public Vector3 Velocity;
        public float BodyRoll = 0, BodyPitch = 0, BodyBounce = 0;

        // Nombres con que llaman al coche FisicaCoche, lll111, llllll y Score (llIIl, Simulador)
        public ref PiezaPista ll1ll => ref Piece;
        public ref PiezaPista ll1lI => ref StartPiece;
        public ref float ll1l1 => ref Progress;
        public ref float ll1Il => ref StartProgress;
        public ref int ll1II => ref Lane;
        public ref int lIllI => ref State;
        public ref Vector3 lIll1 => ref CrashPosition;
        public ref Vector3 lIlIl => ref CrashVelocity;
        public ref double lIlII => ref StateTime;
        public ref bool lIlI1 => ref Reversed;
        public ref float lIl1l => ref Heading;
        public ref float lIl1I => ref TrackHeading;
        public ref float lIl11 => ref CrashHeading;
        public ref float lIIl1 => ref EnginePower;
        public ref float lIIII => ref TopSpeed;
        public ref float lII1l => ref Grip;
        public ref float lI1ll => ref EngineForce;
        public ref float lI1lI => ref BrakeForce;
        public ref float lI1II => ref BodyRoll;
        public ref Vector3 lI1I1 => ref Velocity;
        public ref float lI11l => ref BodyPitch;
        public ref float lI11I => ref BodyBounce;
        public ref float cantPilinas => ref EngineForce;
        public ref float nFuente => ref TrackHeading;
        public ref float nFuenteInvertida => ref CrashHeading;
        public float IdivisorIni = 0, IdivisorElementos = 1;
        public Matrix l1lII() { return GetRotationMatrix(); }
        public Matrix l1lI1() { return GetTranslationMatrix(); }
        public void l1l11() { Reset(); }
        public Vector3 l1III() { return GetTrackPosition(); }
        public void l1II1(float cantidad) { SetBrake(cantidad); }
        public CarModel l1I1I() { return GetModel(); }
        public CarModel Dificultad() { return GetModel(); }
        public float l1I11() { return GetDisplayHeading(); }
        public void SCutOFFtemp(float temblor) { Skid = temblor; }

        public Car(PiezaPista piece, float progress, int lane, bool reversed, CarType type)
        {
            Piece = piece; StartPiece = piece; Progress = progress; StartProgress = progress;
            Lane = lane; Distance = 0; Speed = 0; Acceleration = 0; CrashTime = 0;
            Reversed = reversed; State = 0;
            StateTime = 0;
            Type = type;
            EnginePower = 75;
            BrakePower = 30;
            TopSpeed = 2.5f;
            Mass = 1;
            Grip = 100;
            switch (type)
            {
                case CarType.Standard1:
                case CarType.Standard2:
                case CarType.Standard3:
                    EnginePower = 4500f;
                    BrakePower = 1800;
                    TopSpeed = 150;
                    Grip = 100;
                    break;
                case CarType.Light1:
                case CarType.Light2:
                case CarType.Light3:
                    EnginePower = 3900;
                    BrakePower = 1500;
                    TopSpeed = 165;
                    Grip = 120;
                    break;
                case CarType.Sport1:
                case CarType.Sport2:
                case CarType.Sport3:
                    EnginePower = 5100;
                    BrakePower = 2100;
                    TopSpeed = 172;
                    Grip = 90;
                    break;
            }
            MaxYawRate = MathHelper.ToRadians(700);
            EngineForce = 0; BrakeForce = 0; SkidOffset = Vector2.Zero;
            Velocity = Vector3.Zero;
            Heading = 0; TrackHeading = 0; CrashHeading = 0;
        }

        public Matrix GetRotationMatrix()
        {
            return Matrix.CreateRotationY(Heading);
        }

        public Matrix GetTranslationMatrix()
        {
            if (State == 0)
                return Matrix.CreateTranslation(Piece.lIlII(this, Reversed));
            else
            {
                Vector3 pos = CrashPosition;
                float x = CrashTime % 2 * (float)Math.PI;
                pos.Y += (float)Math.Abs(Math.Sin(x / 2)) * 2;
                return Matrix.CreateTranslation(pos);
            }
        }

        public Matrix GetPitchMatrix()
        {
            return Matrix.CreateRotationX(-Pitch);
        }

        public void Reset()
        {
            Speed = 0;
            State = 0; StateTime = 0;
            EngineForce = 0;
            Acceleration = 0; CrashTime = 0;
            Skid = 0;
            SkidOffset = Vector2.Zero;
            Vector3 target = Piece.lIlII(this, Reversed);
            Vector3 target2 = Piece.lIlII(new Car(Piece,
                Progress + 0.1f, Lane, Reversed, CarType.Standard1), Reversed);
            if (target2 != target)
            {
                Vector3 v3 = target2 - target;
                if (v3.X == 0)
                {
                    if (v3.Z < 0)
                        Heading = 0;
                    else
                        Heading = (float)Math.PI;
                }
                else if (v3.Z == 0)
                {
                    if (v3.X < 0)
                        Heading = (float)Math.PI / 2;
                    else
                        Heading = (float)Math.PI * 3 / 2;
                }
                else
                {
                    Heading = -(float)Math.Atan(v3.Z / v3.X);
                    if (v3.X < 0)
                        Heading += (float)Math.PI / 2;
                    else
                        Heading -= (float)Math.PI / 2;
                }
                Heading = AngleHelper.l1l1l(Heading);
                TrackHeading = Heading;
                CrashHeading = Heading;
                LastHeading = Heading;
            }
        }

        public Vector3 GetTrackPosition()
        {
            return Piece.lIlII(this, Reversed);
        }

        public void SetBrake(float amount)
        {
            BrakeForce = BrakePower * amount;
        }

        public CarModel GetModel()
        {
            switch (Type)
            {
                case CarType.Standard1:
                case CarType.Standard2:
                case CarType.Standard3:
                    return CarModel.Standard;
                case CarType.Light1:
                case CarType.Light2:
                case CarType.Light3:
                    return CarModel.Light;
                case CarType.Sport1:
                case CarType.Sport2:
                case CarType.Sport3:
                    return CarModel.Sport;
                default:
                    return CarModel.Standard;
            }
        }

        public float GetDisplayHeading()
        {
            if (State == 0)
                return TrackHeading;
            else
                return CrashHeading - AngleHelper.l1Ill(CrashHeading, TrackHeading) / 2;
        }

        public static int l11ll(CarType type) { return GetPowerRating(type); }
        public static int l11l1(CarType type) { return GetWeightRating(type); }

        public static int GetPowerRating(CarType type)
        {
            switch (type)
            {
                case CarType.Standard1:
                case CarType.Standard2:
                case CarType.Standard3:
                    return 2;
                case CarType.Light1:
                case CarType.Light2:
                case CarType.Light3:
                    return 1;
                case CarType.Sport1:
                case CarType.Sport2:
                case CarType.Sport3:
                    return 3;
                default:
                    return 0;
            }
        }

        public static int GetWeightRating(CarType type)
        {
            switch (type)
            {
                case CarType.Standard1:
                case CarType.Standard2:
                case CarType.Standard3:
                    return 1;
                case CarType.Light1:
                case CarType.Light2:
                case CarType.Light3:
                    return 1;
                case CarType.Sport1:
                case CarType.Sport2:
                case CarType.Sport3:
                    return 2;
                default:
                    return 0;
            }
        }
    }
}

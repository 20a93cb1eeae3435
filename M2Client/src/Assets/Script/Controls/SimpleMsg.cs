/*
 * A plain value type that bundles a message type code, two integer parameters, four floats and a
 * string, so a single value can carry any of these payloads.
 */
using System;

namespace Assets.Script.Controls
{
    public struct SimpleMsg
    {
        public int msg;//消息类型
        public int param1;//消息参数
        public int param2;//消息参数
        public float f1;
        public float f2;
        public float f3;
        public float f4;
        public String str;

        /// <summary>
        /// 创建一个消息
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="param1"></param>
        /// <param name="param2"></param>
        /// <param name="f1"></param>
        public SimpleMsg(int msg, int param1, int param2, int f1)
        {
            this.msg = msg;
            this.param1 = param1;
            this.param2 = param2;
            // The int argument f1 is widened to float. str starts as an empty string rather than
            // null, and f2 to f4 are zeroed, because a struct constructor must assign every field.
            this.f1 = f1;
            this.str = string.Empty;
            this.f2 = this.f3 = this.f4 = 0;
        }


        /// <summary>
        /// Every field is copied from its argument. Unlike the four-argument constructor, str is
        /// stored exactly as passed, so it can be null.
        /// </summary>
        public SimpleMsg(int msg, string str, int param1, int param2, float f1, float f2, float f3, float f4)
        {
            this.msg = msg;
            this.param1 = param1;
            this.param2 = param2;
            this.f1 = f1;
            this.str = str;
            this.f2 = f2;
            this.f3 = f3;
            this.f4 = f4;
        }

    }
}

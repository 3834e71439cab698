; Test environment: each cycle adds input to count, shifts count into trace, and sets
; negative = -count and over = count > 10.
@input = global i8 0
@count = global i16 0
@negative = global i16 0
@over = global i1 false
@trace = global [3 x i16] zeroinitializer

define void @axunit_TestEnvironment() {
  %in = load i8, i8* @input
  %wide = zext i8 %in to i16
  %old = load i16, i16* @count
  %new = add i16 %old, %wide
  store i16 %new, i16* @count
  %neg = sub i16 0, %new
  store i16 %neg, i16* @negative
  %big = icmp ugt i16 %new, 10
  store i1 %big, i1* @over
  %t0 = getelementptr [3 x i16], [3 x i16]* @trace, i64 0, i64 0
  %t1 = getelementptr [3 x i16], [3 x i16]* @trace, i64 0, i64 1
  %t2 = getelementptr [3 x i16], [3 x i16]* @trace, i64 0, i64 2
  %v0 = load i16, i16* %t0
  %v1 = load i16, i16* %t1
  store i16 %v1, i16* %t2
  store i16 %v0, i16* %t1
  store i16 %new, i16* %t0
  ret void
}

<?php
// Draws the session's picture code (inc_captcha.php) as a PNG with PHP's GD.
session_start();
$code = isset($_SESSION["ema_captcha"]) ? $_SESSION["ema_captcha"] : "";
$image = imagecreate(110, 36);
imagecolorallocate($image, 245, 245, 245);
$ink = imagecolorallocate($image, 40, 40, 40);
for ($i = 0; $i < strlen($code); $i++) {
    imagestring($image, 5, 12 + $i * 18, 8 + ($i % 2) * 6, $code[$i], $ink);
}
header("Content-Type: image/png");
header("Cache-Control: no-store");
imagepng($image);
imagedestroy($image);
?>
